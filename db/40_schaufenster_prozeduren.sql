-- Stored procedure of the shop-window retrieval (AusfuehrerSchaufensterAktualisierer).
--
-- One call books one EAN of a shop-window article into sart: a new EAN gets a new row (key from
-- dbo.schluessel, as SchluesselGenerator draws it; sart_key_wart stays NULL until
-- SartMapper.AktualisiereArtikelSchluessel finds it), a known EAN whose data differ is updated.
-- New and changed rows get sart_editdat = NOW(), so SfiaMapper reads them in the next
-- date-based article import.

DELIMITER //

DROP PROCEDURE IF EXISTS aktualisiere_schaufensterartikel //
CREATE PROCEDURE aktualisiere_schaufensterartikel(
  IN herstellerGln VARCHAR(20),
  IN artikelnr     VARCHAR(35),
  IN ausfuehrung   VARCHAR(10),
  IN modell        VARCHAR(50),
  IN farbe         VARCHAR(30),
  IN ean           VARCHAR(20))
BEGIN
  IF EXISTS (SELECT 1 FROM sart WHERE sart_ean <=> ean) THEN
    UPDATE sart
       SET sart_gln_lieferant = herstellerGln, sart_artnr = artikelnr, sart_ausfuehrung = ausfuehrung,
           sart_modell = modell, sart_farbe = farbe, sart_editdat = NOW()
     WHERE sart_ean <=> ean
       AND NOT (sart_gln_lieferant <=> herstellerGln AND sart_artnr <=> artikelnr
                AND sart_ausfuehrung <=> ausfuehrung AND sart_modell <=> modell AND sart_farbe <=> farbe);
  ELSE
    INSERT INTO schluessel (schluessel_tabelle, schluessel_wert)
    SELECT 'sart', LAST_INSERT_ID(IFNULL(MAX(sart_key_sart), 0) + 1) FROM sart
    ON DUPLICATE KEY UPDATE schluessel_wert = LAST_INSERT_ID(GREATEST(schluessel_wert + 1, VALUES(schluessel_wert)));
    INSERT INTO sart (sart_key_sart, sart_key_wart, sart_gln_lieferant, sart_artnr, sart_ausfuehrung,
                      sart_modell, sart_farbe, sart_ean, sart_editdat, sart_anlagedatum)
    VALUES (LAST_INSERT_ID(), NULL, herstellerGln, artikelnr, ausfuehrung, modell, farbe, ean, NOW(), NOW());
  END IF;
END //

DELIMITER ;
