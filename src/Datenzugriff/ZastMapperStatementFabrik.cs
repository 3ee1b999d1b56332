/*
 * Builds a fixed set of MySQL SELECT templates for article searches over dbo.zast_mem_such once in
 * the constructor, and hands them out by enum value through ErmittleStatement. The templates still
 * contain <<Platzhalter…>> markers for row limit, ordering, the optional dbo.wkli join and its
 * filter, and extra conditions. These markers must be replaced before the text is valid SQL. The
 * public Sql… properties expose fragments that fit some of those markers. Most templates are a
 * UNION of branches split by zast_ist_Verbandskatalog, so each kind of catalogue gets its own
 * customer rule.
 */
#region

using System;

#endregion

namespace ElvoNex.Datenzugriff
{
    public class ZastMapperStatementFabrik : IZastMapperStatementFabrik
    {
        public string SqlWkliErgaenzung { get; private set; }
        public string SqlWkliFilterErgaenzung { get; private set; }
        private string _SqlFuerAuswahlArtikelUberMemSuchKurz;
        private string _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuchKurz;
        private string _SqlFuerAuswahlArtikelUeberMemEanKurz;
        private string _SqlFuerAuswahlArtikelUeberMemSuch;
        private string _SqlFuerAuswahlArtikelUeberMemEan;
        private string _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuch;
        private string _SqlFuerBildnameUeberEan;
        private string _SqlLandSortierungErgaenzung;
        private string _SqlFuerAuswahlArtikelUeberMemSuchWhereManuelleArtikel;

        public string SqlManuArtUnionErgaenzung { get; private set; }

        public string SqlFuerAuswahlArtikelUeberMemSuchWhereKeineManuelleArtikel { get; private set; }
        private string _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinGruppe;
        private string _SqlFuerAuswahlArtikelUeberMemSuchBasis;
        private string _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinKataloggruppe;
        private string _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinWeber;

        public ZastMapperStatementFabrik()
        {
            _DefinierSqlStatements();
        }

        /// <summary>
        /// Returns the template built in the constructor, the same string for every call with the
        /// same kind. An unlisted enum value, or a cast integer outside the enum, throws
        /// NotImplementedException.
        /// </summary>
        public string ErmittleStatement(ArtDesZastStatements artDesZastStatements)
        {
            switch (artDesZastStatements)
            {
                case ArtDesZastStatements.MemEanUndMemSuch:
                    return _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuch;
                case ArtDesZastStatements.NurZastMemEan:
                    return _SqlFuerAuswahlArtikelUeberMemEan;
                case ArtDesZastStatements.NurZastMemSuch:
                    return _SqlFuerAuswahlArtikelUeberMemSuch;
                case ArtDesZastStatements.UberMemSuchKurz:
                    return _SqlFuerAuswahlArtikelUberMemSuchKurz;
                case ArtDesZastStatements.UeberMemEanKurz:
                    return _SqlFuerAuswahlArtikelUeberMemEanKurz;
                case ArtDesZastStatements.UeberMemEanUdnMemSuchKurz:
                    return _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuchKurz;
                case ArtDesZastStatements.BildnameUeberEan:
                    return _SqlFuerBildnameUeberEan;
                default:
                    throw new NotImplementedException("Diese Art des Zaststatements ist noch nicht Implementiert");
            }
        }

        private void _DefinierSqlStatements()
        {
            // Opening of each full-column MemSuch branch: SELECT with the row-limit marker,
            // DISTINCT, and a computed country rank. The rank is AT 1, BE 2, CH 3, NL or NLD 4, DE
            // 99, and any other value or NULL 5. The trailing comma means it only works directly
            // before _SqlFuerAuswahlArtikelUeberMemSuchBasis.
            _SqlLandSortierungErgaenzung = @"
SELECT<<PlatzhalterTop>> DISTINCT 
IF (s.zast_land = 'AT', 1 , IF (s.zast_land = 'BE', 2, IF (s.zast_land = 'CH', 3, IF (s.zast_land = 'NL', 4 , IF (s.zast_land = 'NLD', 4 , IF (s.zast_land = 'DE', 99 , 5)))))),
";

            // LEFT JOIN to dbo.wkli under alias k, limited to @kundgln and wkli_ecc = 1.
            // SqlWkliFilterErgaenzung refers to k, so that filter is only valid in a statement
            // that also carries this join.
            SqlWkliErgaenzung = @"  LEFT JOIN dbo.wkli k
    ON k.wkli_lief_gln = s.zast_lief_gln
   AND k.wkli_kund_gln = @kundgln
   AND k.wkli_ecc = 1 ";

            // Keeps a row if its supplier has a matching wkli row or the article has zast_ecc = 0.
            // For example, a zast_ecc = 1 article whose supplier lacks such a row is dropped. It
            // starts with AND, so it must follow an existing WHERE.
            SqlWkliFilterErgaenzung = @" AND (k.wkli_ecc IS NOT NULL OR s.zast_ecc = 0) ";

            // Reads image and supplier data per EAN. <<PlatzhalterOn2>> extends the join to
            // zast_mem_such and <<PlatzhalterOn>> the join to zast, so each must be empty or
            // continue an ON condition. The WHERE tests z.zast_bild_name, so rows with no matching
            // zast row are dropped even though the join is LEFT.
            _SqlFuerBildnameUeberEan = @"
SELECT z.zast_bild_name, z.zast_herst_gln, z.zast_lief_gln, z.zast_manueller_artikel, e.zast_ean, s.zast_nos_faehig
  FROM dbo.zast_mem_ean e 
  INNER JOIN dbo.zast_mem_such s 
          ON s.zast_key_zast = e.ZAST_KEY_ZAST <<PlatzhalterOn2>>
  LEFT JOIN dbo.zast z 
          ON z.zast_key_zast = s.ZAST_KEY_ZAST <<PlatzhalterOn>> 
  WHERE z.zast_bild_name IS NOT NULL";

            // Alias g exists only where the zast_mem_gruppe join precedes this text. Manual
            // articles pass only when their supplier's group row names @kundgln.
            _SqlFuerAuswahlArtikelUeberMemSuchWhereManuelleArtikel = @" WHERE s.zast_manueller_artikel = 1 AND g.kund_gln = @kundgln ";

            // Begins with WHERE because the built MemSuch statement has no WHERE of its own. Its
            // AND lines need a WHERE clause in the <<PlatzhalterWhereKeineManuelleArtikelFilter>>
            // slot.
            SqlFuerAuswahlArtikelUeberMemSuchWhereKeineManuelleArtikel = @" WHERE s.zast_manueller_artikel = 0 ";

            // Column list and FROM with no SELECT keyword, shared by the MemSuch branches and the
            // manual-article union. For zast_manueller_artikel = 1, zast_lief_gln and
            // zast_lief_kurzbez carry the manufacturer's values. Columns from alias zast are NULL
            // when no zast row matches.
            _SqlFuerAuswahlArtikelUeberMemSuchBasis = @"
s.zast_key_wkat, s.zast_key_waka, zast.zast_bild_name, zast.zast_modell, zast.zast_lief_bestellnr, s.zast_lief_bestellnr_bereinigt, 
       s.zast_lief_ausfuehrung, zast.zast_herst_bestellnr, s.zast_herst_bestellnr_bereinigt, s.zast_herst_ausfuehrung, 
       CASE WHEN s.zast_manueller_artikel = 0 THEN s.zast_lief_gln ELSE s.zast_herst_gln END AS zast_lief_gln,
       CASE WHEN s.zast_manueller_artikel = 0 THEN zast.zast_lief_kurzbez ELSE zast.zast_herst_kurzbez END AS zast_lief_kurzbez, 
       s.zast_herst_gln, zast.zast_herst_kurzbez, zast.zast_eigenschaften, s.zast_katalognr, zast.zast_katalogbez,
       s.zast_katalogsaison, s.zast_eas, s.zast_fedas, zast.zast_bestellbar_von, zast.zast_bestellbar_bis, zast.zast_lieferbar_von,
       zast.zast_lieferbar_bis, zast.zast_lieferterminperiode, 
	   zast.zast_ek_brutto, zast.zast_vk_soll, 
  	   zast.zast_preisspruenge, zast.zast_mbm, zast.zast_vpe, zast.zast_sortiment, zast.zast_ean, s.zast_manueller_artikel, s.zast_land, 
       s.zast_key_wart, s.zast_Marke, s.zast_wkat_editdat, s.zast_selviro_artnr, s.zast_nos_faehig, s.zast_lieferbar_von_DATE, s.zast_verfuegbar_bis
  FROM dbo.zast_mem_such s 
  LEFT JOIN dbo.zast
    ON zast.zast_key_zast = s.ZAST_KEY_ZAST";

            _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinGruppe = @"  LEFT JOIN dbo.zast_mem_gruppe g ON s.zast_lief_gln = g.liefer_gln ";

            // Both joins are limited to @KundNr. A branch that then requires q.kgrp_kund_nr or
            // w.wber_wknd_nr to be non-null keeps only rows linked to this customer, so the LEFT
            // JOIN acts as a filter.
            _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinKataloggruppe = @"  LEFT JOIN dbo.kgrp q ON s.zast_kataloggruppe = q.kgrp_kataloggruppe AND q.kgrp_kund_nr = @KundNr ";
            _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinWeber = @"  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr ";

            // Must run after the fragments above are assigned. A field that is still null is
            // concatenated as an empty string, which yields SQL without its columns or joins.
            _SqlFuerAuswahlArtikelUeberMemSuch = _ErstelleSqlFuerAuswahlArtikelUeberMemSuch();

            // Every query keeps the same layout. The ordering placeholder only appears once, at the
            // end, and the row limit closes the whole statement. That way they apply to the
            // result of the whole UNION. The "Kurz" queries return only the keys and a few
            // columns, and they skip the join to the zast table.
            _SqlFuerAuswahlArtikelUberMemSuchKurz = @"
SELECT<<PlatzhalterTop>> s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
<<PlatzhalterWkli>>
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 0 
   AND s.zast_kataloggruppe IS NULL
   AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>
UNION
SELECT s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
<<PlatzhalterWkli>>
  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr 
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 1 
   AND s.zast_kataloggruppe IS NULL
   AND w.wber_wknd_nr IS NOT NULL
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>
<<PlatzhalterOrderBy>>";

            // Full-column search limited to articles with at least one dbo.zast_mem_ean row with a
            // non-zero key. The IN subquery yields each article once, however many EANs it has.
            // <<PlatzhalterOn>> filters the EAN rows inside the subquery. There is no rank column,
            // so this result has one column fewer than the MemSuch statement.
            _SqlFuerAuswahlArtikelUeberMemEan = @"
SELECT<<PlatzhalterTop>> DISTINCT s.zast_key_wkat, s.zast_key_waka, zast.zast_bild_name, zast.zast_modell, zast.zast_lief_bestellnr, s.zast_lief_bestellnr_bereinigt, 
       s.zast_lief_ausfuehrung, zast.zast_herst_bestellnr, s.zast_herst_bestellnr_bereinigt, s.zast_herst_ausfuehrung, 
       CASE WHEN s.zast_manueller_artikel = 0 THEN s.zast_lief_gln ELSE s.zast_herst_gln END AS zast_lief_gln,
       CASE WHEN s.zast_manueller_artikel = 0 THEN zast.zast_lief_kurzbez ELSE zast.zast_herst_kurzbez END AS zast_lief_kurzbez, 
       s.zast_herst_gln, zast.zast_herst_kurzbez, zast.zast_eigenschaften, s.zast_katalognr, zast.zast_katalogbez,
       s.zast_katalogsaison, s.zast_eas, s.zast_fedas, zast.zast_bestellbar_von, zast.zast_bestellbar_bis, zast.zast_lieferbar_von,
       zast.zast_lieferbar_bis, zast.zast_lieferterminperiode, 
	   zast.zast_ek_brutto, zast.zast_vk_soll, 
  	   zast.zast_preisspruenge, zast.zast_mbm, zast.zast_vpe, zast.zast_sortiment, zast.zast_ean, s.zast_manueller_artikel, s.zast_land, 
       s.zast_key_wart, s.zast_Marke, s.zast_wkat_editdat, s.zast_selviro_artnr, s.zast_nos_faehig, s.zast_lieferbar_von_DATE, s.zast_verfuegbar_bis
  FROM dbo.zast_mem_such s 
  LEFT JOIN dbo.zast
    ON zast.zast_key_zast = s.ZAST_KEY_ZAST
<<PlatzhalterWkli>>
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 0 
   AND s.zast_kataloggruppe IS NULL
   AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>>
   AND s.zast_key_zast IN (SELECT e.ZAST_KEY_ZAST FROM dbo.zast_mem_ean e WHERE e.ZAST_KEY_ZAST <> 0 <<PlatzhalterOn>>)
UNION
SELECT DISTINCT s.zast_key_wkat, s.zast_key_waka, zast.zast_bild_name, zast.zast_modell, zast.zast_lief_bestellnr, s.zast_lief_bestellnr_bereinigt, 
       s.zast_lief_ausfuehrung, zast.zast_herst_bestellnr, s.zast_herst_bestellnr_bereinigt, s.zast_herst_ausfuehrung, 
       CASE WHEN s.zast_manueller_artikel = 0 THEN s.zast_lief_gln ELSE s.zast_herst_gln END AS zast_lief_gln,
       CASE WHEN s.zast_manueller_artikel = 0 THEN zast.zast_lief_kurzbez ELSE zast.zast_herst_kurzbez END AS zast_lief_kurzbez, 
       s.zast_herst_gln, zast.zast_herst_kurzbez, zast.zast_eigenschaften, s.zast_katalognr, zast.zast_katalogbez,
       s.zast_katalogsaison, s.zast_eas, s.zast_fedas, zast.zast_bestellbar_von, zast.zast_bestellbar_bis, zast.zast_lieferbar_von,
       zast.zast_lieferbar_bis, zast.zast_lieferterminperiode, 
	   zast.zast_ek_brutto, zast.zast_vk_soll, 
  	   zast.zast_preisspruenge, zast.zast_mbm, zast.zast_vpe, zast.zast_sortiment, zast.zast_ean, s.zast_manueller_artikel, s.zast_land, 
       s.zast_key_wart, s.zast_Marke, s.zast_wkat_editdat, s.zast_selviro_artnr, s.zast_nos_faehig, s.zast_lieferbar_von_DATE, s.zast_verfuegbar_bis
  FROM dbo.zast_mem_such s 
  LEFT JOIN dbo.zast
    ON zast.zast_key_zast = s.ZAST_KEY_ZAST
<<PlatzhalterWkli>>
  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr 
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 1 
   AND s.zast_kataloggruppe IS NULL
   AND w.wber_wknd_nr IS NOT NULL
   <<PlatzhalterWkliFilter>>
   AND s.zast_key_zast IN (SELECT e.ZAST_KEY_ZAST FROM dbo.zast_mem_ean e WHERE e.ZAST_KEY_ZAST <> 0 <<PlatzhalterOn>>)
<<PlatzhalterOrderBy>>";

            // Joins dbo.zast_mem_ean directly, so an article with several matching EANs repeats
            // within a branch, and the UNION removes those duplicates across the whole result.
            // Here <<PlatzhalterOn>> extends the join's ON condition rather than a WHERE.
            _SqlFuerAuswahlArtikelUeberMemEanKurz = @"
SELECT<<PlatzhalterTop>> s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
  JOIN dbo.zast_mem_ean e 
    ON s.zast_key_zast = e.ZAST_KEY_ZAST<<PlatzhalterOn>>
<<PlatzhalterWkli>>
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 0 
   AND s.zast_kataloggruppe IS NULL
   AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>>
UNION
SELECT s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
  JOIN dbo.zast_mem_ean e 
    ON s.zast_key_zast = e.ZAST_KEY_ZAST<<PlatzhalterOn>>
<<PlatzhalterWkli>>
  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr
 WHERE s.zast_manueller_artikel = 0
   AND s.zast_ist_Verbandskatalog = 1
   AND w.wber_wknd_nr IS NOT NULL 
   AND s.zast_kataloggruppe IS NULL <<PlatzhalterWkliFilter>>
<<PlatzhalterOrderBy>>";

            // Same as the MemEan statement plus <<PlatzhalterOn2>> in each branch's main WHERE.
            // That marker filters zast_mem_such rows, while <<PlatzhalterOn>> still filters the
            // EAN rows in the subquery.
            _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuch = @"
SELECT<<PlatzhalterTop>> DISTINCT s.zast_key_wkat, s.zast_key_waka, zast.zast_bild_name, zast.zast_modell, zast.zast_lief_bestellnr, s.zast_lief_bestellnr_bereinigt, 
       s.zast_lief_ausfuehrung, zast.zast_herst_bestellnr, s.zast_herst_bestellnr_bereinigt, s.zast_herst_ausfuehrung, 
       CASE WHEN s.zast_manueller_artikel = 0 THEN s.zast_lief_gln ELSE s.zast_herst_gln END AS zast_lief_gln,
       CASE WHEN s.zast_manueller_artikel = 0 THEN zast.zast_lief_kurzbez ELSE zast.zast_herst_kurzbez END AS zast_lief_kurzbez, 
       s.zast_herst_gln, zast.zast_herst_kurzbez, zast.zast_eigenschaften, s.zast_katalognr, zast.zast_katalogbez,
       s.zast_katalogsaison, s.zast_eas, s.zast_fedas, zast.zast_bestellbar_von, zast.zast_bestellbar_bis, zast.zast_lieferbar_von,
       zast.zast_lieferbar_bis, zast.zast_lieferterminperiode, 
	   zast.zast_ek_brutto, zast.zast_vk_soll, 
  	   zast.zast_preisspruenge, zast.zast_mbm, zast.zast_vpe, zast.zast_sortiment, zast.zast_ean, s.zast_manueller_artikel, s.zast_land, 
       s.zast_key_wart, s.zast_Marke, s.zast_wkat_editdat, s.zast_selviro_artnr, s.zast_nos_faehig, s.zast_lieferbar_von_DATE, s.zast_verfuegbar_bis
  FROM dbo.zast_mem_such s 
  LEFT JOIN dbo.zast
    ON zast.zast_key_zast = s.ZAST_KEY_ZAST
<<PlatzhalterWkli>>
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 0 
   AND s.zast_kataloggruppe IS NULL
   AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>><<PlatzhalterOn2>>
   AND s.zast_key_zast IN (SELECT e.ZAST_KEY_ZAST FROM dbo.zast_mem_ean e WHERE e.ZAST_KEY_ZAST <> 0 <<PlatzhalterOn>>)
UNION
SELECT DISTINCT s.zast_key_wkat, s.zast_key_waka, zast.zast_bild_name, zast.zast_modell, zast.zast_lief_bestellnr, s.zast_lief_bestellnr_bereinigt, 
       s.zast_lief_ausfuehrung, zast.zast_herst_bestellnr, s.zast_herst_bestellnr_bereinigt, s.zast_herst_ausfuehrung, 
       CASE WHEN s.zast_manueller_artikel = 0 THEN s.zast_lief_gln ELSE s.zast_herst_gln END AS zast_lief_gln,
       CASE WHEN s.zast_manueller_artikel = 0 THEN zast.zast_lief_kurzbez ELSE zast.zast_herst_kurzbez END AS zast_lief_kurzbez, 
       s.zast_herst_gln, zast.zast_herst_kurzbez, zast.zast_eigenschaften, s.zast_katalognr, zast.zast_katalogbez,
       s.zast_katalogsaison, s.zast_eas, s.zast_fedas, zast.zast_bestellbar_von, zast.zast_bestellbar_bis, zast.zast_lieferbar_von,
       zast.zast_lieferbar_bis, zast.zast_lieferterminperiode, 
	   zast.zast_ek_brutto, zast.zast_vk_soll, 
  	   zast.zast_preisspruenge, zast.zast_mbm, zast.zast_vpe, zast.zast_sortiment, zast.zast_ean, s.zast_manueller_artikel, s.zast_land, 
       s.zast_key_wart, s.zast_Marke, s.zast_wkat_editdat, s.zast_selviro_artnr, s.zast_nos_faehig, s.zast_lieferbar_von_DATE, s.zast_verfuegbar_bis
  FROM dbo.zast_mem_such s 
  LEFT JOIN dbo.zast
    ON zast.zast_key_zast = s.ZAST_KEY_ZAST
<<PlatzhalterWkli>>
  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr 
 WHERE s.zast_manueller_artikel = 0
   AND s.zast_ist_Verbandskatalog = 1
   AND s.zast_kataloggruppe IS NULL
   AND w.wber_wknd_nr IS NOT NULL
   <<PlatzhalterWkliFilter>><<PlatzhalterOn2>>
   AND s.zast_key_zast IN (SELECT e.ZAST_KEY_ZAST FROM dbo.zast_mem_ean e WHERE e.ZAST_KEY_ZAST <> 0 <<PlatzhalterOn>>)
<<PlatzhalterOrderBy>>";

            // The only EAN template whose non-Verband branch also admits manual articles, namely
            // those whose supplier gln has a zast_mem_gruppe row for @kundgln. A manual article
            // without such a row gets NULL for g.kund_gln and is excluded. The Verband branch
            // still requires zast_manueller_artikel = 0.
            _SqlFuerAuswahlArtikelUeberMemEanUdnMemSuchKurz = @"
SELECT<<PlatzhalterTop>> s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
  JOIN dbo.zast_mem_ean e 
    ON s.zast_key_zast = e.ZAST_KEY_ZAST<<PlatzhalterOn>>
<<PlatzhalterWkli>>
  LEFT JOIN dbo.zast_mem_gruppe g 
    ON s.zast_lief_gln = g.liefer_gln 
 WHERE (s.zast_manueller_artikel = 0 OR (s.zast_manueller_artikel = 1 AND g.kund_gln = @kundgln))
   AND s.zast_ist_Verbandskatalog = 0 
   AND s.zast_kataloggruppe IS NULL
   AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>><<PlatzhalterOn2>>
UNION
SELECT s.zast_key_wkat, s.zast_key_waka, s.zast_key_wart, s.zast_verfuegbar_bis, s.zast_land, s.zast_nos_faehig, s.zast_lieferbar_von_DATE
  FROM dbo.zast_mem_such s 
  JOIN dbo.zast_mem_ean e 
    ON s.zast_key_zast = e.ZAST_KEY_ZAST<<PlatzhalterOn>>
<<PlatzhalterWkli>>
  LEFT JOIN dbo.Wber w ON s.zast_key_wkat = w.wber_key_wkat AND w.wber_wknd_nr = @KundNr 
 WHERE s.zast_manueller_artikel = 0 
   AND s.zast_ist_Verbandskatalog = 1 
   AND s.zast_kataloggruppe IS NULL
   AND w.wber_wknd_nr IS NOT NULL
<<PlatzhalterWkliFilter>><<PlatzhalterOn2>>
<<PlatzhalterOrderBy>>";

            // Text for <<PlatzhalterManuelleArtikelUnion>>. It starts with UNION and repeats the
            // rank column and column list, so column counts match the MemSuch branches. It has no
            // zast_key_kund condition; only the group join on @kundgln limits it. It is built from
            // fragments assigned earlier in this method.
            SqlManuArtUnionErgaenzung = @"UNION " + _SqlLandSortierungErgaenzung + _SqlFuerAuswahlArtikelUeberMemSuchBasis + @"
<<PlatzhalterWkli>> 
" + _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinGruppe + @"
" + _SqlFuerAuswahlArtikelUeberMemSuchWhereManuelleArtikel + @"
  AND s.zast_ist_Verbandskatalog = 0
 AND  s.zast_kataloggruppe IS NULL
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>";
        }

        private string _ErstelleSqlFuerAuswahlArtikelUeberMemSuch()
        {
            string sql = _SqlLandSortierungErgaenzung + _SqlFuerAuswahlArtikelUeberMemSuchBasis + @"
<<PlatzhalterWkli>> <<PlatzhalterWhereKeineManuelleArtikelFilter>> 
  AND s.zast_ist_Verbandskatalog = 0
  AND s.zast_kataloggruppe IS NULL
  AND (s.zast_key_kund = @KundNr OR s.zast_key_kund = 0)
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>
<<PlatzhalterManuelleArtikelUnion>> 
UNION " + _SqlLandSortierungErgaenzung + _SqlFuerAuswahlArtikelUeberMemSuchBasis + @"
<<PlatzhalterWkli>> 
" + _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinKataloggruppe + @"
<<PlatzhalterWhereKeineManuelleArtikelFilter>>
  AND s.zast_ist_Verbandskatalog = 0
  AND s.zast_kataloggruppe IS NOT NULL
  AND q.kgrp_kund_nr IS NOT NULL
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>
UNION " + _SqlLandSortierungErgaenzung + _SqlFuerAuswahlArtikelUeberMemSuchBasis + @"
<<PlatzhalterWkli>> 
" + _SqlFuerAuswahlArtikelUeberMemSuchWhereJoinWeber + @"
<<PlatzhalterWhereKeineManuelleArtikelFilter>>
  AND s.zast_ist_Verbandskatalog = 1
  AND s.zast_kataloggruppe IS NULL
  AND w.wber_wknd_nr IS NOT NULL
<<PlatzhalterWkliFilter>><<PlatzhalterOn>>
<<PlatzhalterOrderBy>>";
            return sql;
        }
    }
}
