-- Ids of the suppliers (GLN) under which their images lie on the FTP server (read by EcclMapper
-- for the image download).
CREATE TABLE eccl (
  eccl_gln VARCHAR(20) NOT NULL,
  eccl_id  VARCHAR(10) NOT NULL,
  PRIMARY KEY (eccl_gln)
);
