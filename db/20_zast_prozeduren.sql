-- Stored procedures of the article search tables (ZastAktualisiererMapper).
--
-- zast holds one row per catalogue article (waka), keyed by zast_key_zast = waka_key_waka;
-- zast_mem_such holds its search columns and zast_mem_ean one row per EAN of its sizes (wagr).
-- ZastAktualisierungUpdate and ZastAktualisierungInsert each handle one batch and return the
-- number of articles handled as their only result; the mapper calls them until that is 0.

DELIMITER //

DROP PROCEDURE IF EXISTS ZastTabellenAnalysieren //
CREATE PROCEDURE ZastTabellenAnalysieren()
BEGIN
  -- Statistics of the source and search tables, refreshed before every pass.
  ANALYZE TABLE wkat, waka, wart, wagr, wkpr, zast, zast_mem_such, zast_mem_ean;
END //

DROP PROCEDURE IF EXISTS ZastSchreibeStapel //
CREATE PROCEDURE ZastSchreibeStapel()
BEGIN
  -- Rewrites the search rows of the articles in zast_stapel from the catalogue tables; an
  -- article that no longer exists only loses its rows.
  DELETE z FROM zast z JOIN zast_stapel t ON t.zast_key_zast = z.zast_key_zast;
  DELETE s FROM zast_mem_such s JOIN zast_stapel t ON t.zast_key_zast = s.zast_key_zast;
  DELETE e FROM zast_mem_ean e JOIN zast_stapel t ON t.zast_key_zast = e.zast_key_zast;

  INSERT INTO zast (zast_key_wkat, zast_key_waka, zast_key_wart, zast_key_zast, zast_bild_name,
         zast_modell, zast_lief_bestellnr, zast_lief_bestellnr_bereinigt, zast_lief_ausfuehrung,
         zast_herst_bestellnr, zast_herst_bestellnr_bereinigt, zast_herst_ausfuehrung,
         zast_lief_gln, zast_lief_kurzbez, zast_herst_gln, zast_herst_kurzbez, zast_eigenschaften,
         zast_katalognr, zast_katalogbez, zast_katalogsaison, zast_eas, zast_fedas,
         zast_bestellbar_von, zast_bestellbar_bis, zast_lieferbar_von, zast_lieferbar_bis,
         zast_lieferterminperiode, zast_ek_brutto, zast_vk_soll, zast_preisspruenge, zast_mbm,
         zast_vpe, zast_sortiment, zast_ean, zast_ek_set_nr, zast_land, zast_wkat_editdat,
         zast_verfuegbar_bis, zast_manueller_artikel, zast_editdat, zast_IstSabu, zast_Marke,
         zast_selviro_artnr, zast_bestellbar_von_DATE, zast_bestellbar_bis_DATE,
         zast_lieferbar_von_DATE, zast_lieferbar_bis_DATE)
  SELECT k.waka_key_wkat, k.waka_key_waka, k.waka_key_wart, k.waka_key_waka,
         COALESCE(k.waka_bildname, a.wart_bildname),
         COALESCE(k.waka_modell, a.wart_modell),
         k.waka_artnr, UPPER(REGEXP_REPLACE(k.waka_artnr, '[^0-9A-Za-z]', '')), k.waka_ausfuehrung,
         a.wart_artnr, UPPER(REGEXP_REPLACE(a.wart_artnr, '[^0-9A-Za-z]', '')), a.wart_ausfuehrung,
         c.wkat_gln, (SELECT MIN(l.wlie_kurz) FROM wlie l WHERE l.wlie_gln = c.wkat_gln),
         a.wart_gln, (SELECT MIN(h.wlie_kurz) FROM wlie h WHERE h.wlie_gln = a.wart_gln),
         LEFT(CONCAT_WS(', ', k.waka_farb_bez, k.waka_material_bez), 255),
         c.wkat_katalognr, c.wkat_katalogbez, COALESCE(k.waka_saison_info, k.waka_saison_name),
         k.waka_wgru_eas, k.waka_wgru_fedas,
         DATE_FORMAT(k.waka_bestellbar_von, '%d.%m.%Y'), DATE_FORMAT(k.waka_bestellbar_bis, '%d.%m.%Y'),
         DATE_FORMAT(k.waka_lieferbar_von, '%d.%m.%Y'), DATE_FORMAT(k.waka_lieferbar_bis, '%d.%m.%Y'),
         CONCAT_WS(' - ', DATE_FORMAT(k.waka_lieferbar_von, '%d.%m.%Y'), DATE_FORMAT(k.waka_lieferbar_bis, '%d.%m.%Y')),
         p.ek_brutto, p.vk_soll, p.preisspruenge,
         TRIM(TRAILING '.' FROM TRIM(TRAILING '0' FROM CAST(k.waka_mindestbestellmenge AS CHAR))),
         TRIM(TRAILING '.' FROM TRIM(TRAILING '0' FROM CAST(k.waka_vpe1 AS CHAR))),
         EXISTS (SELECT 1 FROM wksk w WHERE w.wksk_key_wkat = k.waka_key_wkat AND w.wksk_key_waka = k.waka_key_waka),
         (SELECT MIN(g.wagr_ean) FROM wagr g WHERE g.wagr_key_wart = k.waka_key_wart),
         (SELECT MIN(m.wesa_ekset) FROM wesa_mem m
           WHERE m.wesa_artikelnr = k.waka_artnr AND m.wesa_katalognr = c.wkat_katalognr
             AND m.wesa_gln_lieferant = c.wkat_gln),
         c.wkat_verkaufsland, c.wkat_editdat, c.wkat_verfuegbar_bis,
         COALESCE(a.wart_manueller_artikel, 0),
         GREATEST(NOW(), COALESCE(k.waka_editdat, DATE '1000-01-01'), COALESCE(a.wart_editdat, DATE '1000-01-01'), COALESCE(c.wkat_editdat, DATE '1000-01-01')),
         c.wkat_IstSabu, COALESCE(k.waka_marke, a.wart_marke), a.wart_selviro_artnr,
         k.waka_bestellbar_von, k.waka_bestellbar_bis, k.waka_lieferbar_von, k.waka_lieferbar_bis
    FROM zast_stapel t
    JOIN waka k ON k.waka_key_waka = t.zast_key_zast
    JOIN wkat c ON c.wkat_key_wkat = k.waka_key_wkat
    LEFT JOIN wart a ON a.wart_key_wart = k.waka_key_wart
    LEFT JOIN (SELECT wkpr_key_wkat, wkpr_key_waka, MIN(wkpr_ek_brutto) AS ek_brutto,
                      MIN(wkpr_vk_soll) AS vk_soll, COUNT(DISTINCT wkpr_ek_brutto) > 1 AS preisspruenge
                 FROM wkpr GROUP BY wkpr_key_wkat, wkpr_key_waka) p
      ON p.wkpr_key_wkat = k.waka_key_wkat AND p.wkpr_key_waka = k.waka_key_waka;

  INSERT INTO zast_mem_such (zast_key_zast, zast_key_wkat, zast_key_waka, zast_key_wart,
         zast_lief_bestellnr_bereinigt, zast_lief_ausfuehrung, zast_herst_bestellnr_bereinigt,
         zast_herst_ausfuehrung, zast_manueller_artikel, zast_lief_gln, zast_herst_gln,
         zast_katalognr, zast_katalogsaison, zast_eas, zast_fedas, zast_land, zast_Marke,
         zast_modell, zast_wkat_editdat, zast_selviro_artnr, zast_nos_faehig,
         zast_lieferbar_von_DATE, zast_lieferbar_bis_DATE, zast_bestellbar_von_DATE,
         zast_bestellbar_bis_DATE, zast_verfuegbar_bis, zast_ist_Verbandskatalog,
         zast_kataloggruppe, zast_key_kund, zast_ecc, zast_IstSabu, zast_herkunft)
  SELECT z.zast_key_zast, z.zast_key_wkat, z.zast_key_waka, z.zast_key_wart,
         z.zast_lief_bestellnr_bereinigt, z.zast_lief_ausfuehrung, z.zast_herst_bestellnr_bereinigt,
         z.zast_herst_ausfuehrung, z.zast_manueller_artikel, z.zast_lief_gln, z.zast_herst_gln,
         z.zast_katalognr, z.zast_katalogsaison, z.zast_eas, z.zast_fedas, z.zast_land, z.zast_Marke,
         z.zast_modell, z.zast_wkat_editdat, z.zast_selviro_artnr, k.waka_nos_faehig,
         z.zast_lieferbar_von_DATE, z.zast_lieferbar_bis_DATE, z.zast_bestellbar_von_DATE,
         z.zast_bestellbar_bis_DATE, z.zast_verfuegbar_bis, c.wkat_gln_verband IS NOT NULL,
         c.wkat_kataloggruppe, COALESCE(c.wkat_key_kund, 0), c.wkat_format <=> 'ECC', z.zast_IstSabu,
         c.wkat_herkunft
    FROM zast_stapel t
    JOIN zast z ON z.zast_key_zast = t.zast_key_zast
    JOIN waka k ON k.waka_key_waka = z.zast_key_zast
    JOIN wkat c ON c.wkat_key_wkat = z.zast_key_wkat;

  INSERT INTO zast_mem_ean (zast_key_zast, zast_ean)
  SELECT z.zast_key_zast, g.wagr_ean
    FROM zast_stapel t
    JOIN zast z ON z.zast_key_zast = t.zast_key_zast
    JOIN wagr g ON g.wagr_key_wart = z.zast_key_wart
   WHERE g.wagr_ean IS NOT NULL;
END //

DROP PROCEDURE IF EXISTS ZastAktualisierungUpdate //
CREATE PROCEDURE ZastAktualisierungUpdate()
BEGIN
  -- One batch of search rows whose article, manufacturer article or catalogue changed since the
  -- row was written, or whose article is gone.
  DECLARE anzahl INT;
  DROP TEMPORARY TABLE IF EXISTS zast_stapel;
  CREATE TEMPORARY TABLE zast_stapel (zast_key_zast INT NOT NULL PRIMARY KEY) ENGINE=MEMORY;
  INSERT IGNORE INTO zast_stapel
  SELECT z.zast_key_zast
    FROM zast z
    LEFT JOIN waka k ON k.waka_key_waka = z.zast_key_zast AND k.waka_key_wkat = z.zast_key_wkat
    LEFT JOIN wkat c ON c.wkat_key_wkat = k.waka_key_wkat
    LEFT JOIN wart a ON a.wart_key_wart = k.waka_key_wart
   WHERE c.wkat_key_wkat IS NULL
      OR k.waka_key_wart <> z.zast_key_wart
      OR GREATEST(COALESCE(k.waka_editdat, DATE '1000-01-01'), COALESCE(a.wart_editdat, DATE '1000-01-01'), COALESCE(c.wkat_editdat, DATE '1000-01-01'))
         > COALESCE(z.zast_editdat, DATE '1000-01-01')
   LIMIT 1000;
  SET anzahl = ROW_COUNT();
  CALL ZastSchreibeStapel();
  DROP TEMPORARY TABLE zast_stapel;
  SELECT anzahl;
END //

DROP PROCEDURE IF EXISTS ZastAktualisierungInsert //
CREATE PROCEDURE ZastAktualisierungInsert()
BEGIN
  -- One batch of catalogue articles that lack their row in zast or zast_mem_such, or whose EANs
  -- are missing in zast_mem_ean (the MEMORY tables are empty after a server restart).
  DECLARE anzahl INT;
  DROP TEMPORARY TABLE IF EXISTS zast_stapel;
  CREATE TEMPORARY TABLE zast_stapel (zast_key_zast INT NOT NULL PRIMARY KEY) ENGINE=MEMORY;
  INSERT IGNORE INTO zast_stapel
  SELECT k.waka_key_waka
    FROM waka k
    JOIN wkat c ON c.wkat_key_wkat = k.waka_key_wkat
   WHERE NOT EXISTS (SELECT 1 FROM zast z WHERE z.zast_key_zast = k.waka_key_waka)
      OR NOT EXISTS (SELECT 1 FROM zast_mem_such s WHERE s.zast_key_zast = k.waka_key_waka)
      OR (NOT EXISTS (SELECT 1 FROM zast_mem_ean e WHERE e.zast_key_zast = k.waka_key_waka)
          AND EXISTS (SELECT 1 FROM wagr g WHERE g.wagr_key_wart = k.waka_key_wart AND g.wagr_ean IS NOT NULL))
   LIMIT 1000;
  SET anzahl = ROW_COUNT();
  CALL ZastSchreibeStapel();
  DROP TEMPORARY TABLE zast_stapel;
  SELECT anzahl;
END //

DELIMITER ;
