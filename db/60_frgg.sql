-- Size ranges (Größengänge): one row per size of a range, with its print size and its position in
-- the range. Read by FrggMapper (size-range search and position references).
CREATE TABLE frgg (
  frgg_gg           VARCHAR(20) NOT NULL DEFAULT '',
  frgg_druckgroesse VARCHAR(20) NOT NULL DEFAULT '',
  frgg_pos_ref      INT         NULL,
  PRIMARY KEY (frgg_gg, frgg_druckgroesse)
);
