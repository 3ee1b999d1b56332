/*
 * Reads, writes and batch-corrects rows of the dbo.prop table for the data-access layer, turning
 * each record into a Prop object and each Prop back into named SQL parameters. PropMapper plugs
 * into the DatenMapper<Prop> base through overrides: one set of SQL strings for the standard
 * select, insert, update and delete, a second set for clearing updates and catalog queries, a
 * reader that fills a Prop from an IDataRecord, and builders for the parameters used when saving
 * and deleting. Each clearing method runs a single UPDATE that fills derived columns (the _cl
 * fields and prop_groesse_gecleart) for rows of one prok key. Several of these updates only act on
 * values an earlier one wrote, so callers have to run them in a matching sequence. Every clearing
 * method returns the mapper's AktuelleFehlermeldungen, which is instance state that the validation
 * hook at the end also writes.
 */
namespace ElvoNex.Datenzugriff
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data;

	using global::GlobaleDefinitionen;
	using global::GlobaleDefinitionen.Extensions;
	using ElvoNex.Datenzugriff;
    using System.Linq;

    /// <summary>
    /// The generic base supplies the execution helpers used here (_FuehreSqlStatementAus,
    /// _Initialisiere, _ErmittleWert) and the inherited SQL fields such as _SqlSelectAlle; this
    /// class only fills them in. Column names, parameter names and Prop properties are kept in step
    /// by hand in four places: _SqlUpdate, _SqlInsert, ErzeugeDatenObjektAus and
    /// _ErstelleParameterListeFuerSpeicherung. Adding or renaming a column therefore needs an edit
    /// in each of the four, or the statements and the parameter list stop matching.
    /// </summary>
    public class PropMapper : DatenMapper<Prop>, IPropMapper
	{
        /// <summary>
        /// Fills prop_handelsmarke_cl from dbo.clmk, matched through the supplier GLN of the row's
        /// prok entry together with prop_marke.
        /// </summary>
        private string _SqlFuelleClearingFeldHandelsmarke;
        /// <summary>
        /// Fills prop_saison_cl from dbo.clsa, matched through the supplier GLN together with
        /// prop_saison_parameter.
        /// </summary>
        private string _SqlFuelleClearingFeldSaison;
        /// <summary>
        /// Fallback pass that writes the fixed text 'Standard' into prop_saison_cl where the lookup
        /// pass left it empty.
        /// </summary>
        private string _SqlFuelleClearingFeldSaisonZwei;
        /// <summary>
        /// Builds prop_groesse_cl from the two supplier size columns prop_lief_groesse and
        /// prop_lief_groesse2.
        /// </summary>
        private string _SqlFuelleClearingFeldGroesse;
        /// <summary>
        /// Looks up prop_groesse_gecleart in dbo.clgr by prop_groesse_cl, only for rows where it is
        /// still empty.
        /// </summary>
        private string _SqlFuelleFeldGroesseGecleart;
        /// <summary>
        /// Same dbo.clgr lookup, but for status 5 rows, and it overwrites prop_groesse_gecleart
        /// even when it is already filled.
        /// </summary>
        private string _SqlFuelleFeldGroesseGecleartZwei;
        /// <summary>
        /// Marks rows whose built size came out empty by writing '-' into both size columns.
        /// </summary>
        private string _SqlFuelleFeldGroesseGecleartDrei;
        /// <summary>
        /// Lists the distinct built sizes that still have no cleared value.
        /// </summary>
        private string _SqlHolleAlleNichtGeclearteGroessen;
        /// <summary>
        /// Reads every prop row of one client and one prok key.
        /// </summary>
        private string _SqlSelectArtikelFuerKatalog;
        /// <summary>
        /// Reads the highest prop_key_prop of one client and one prok key.
        /// </summary>
        private string _SqlSelectMaxPropKeyFuerKatalog;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short-list query returns only the prop_mandant column. The caller has to supply
            // @Mandant, the same parameter name _SqlSelectAlle and _SqlDeleteFuerFilter use, not
            // the @PropMandant used by the key-based statements.
            _SqlSelectKurzliste = @"SELECT prop_mandant FROM dbo.prop WHERE prop_mandant = @Mandant";

            // This is a multi-table UPDATE (UPDATE ... JOIN ... SET). A row is changed only when
            // its prok entry exists, a clmk row matches both the supplier GLN and prop_marke, and
            // that clmk row has a non-empty clmk_zast_marke. Rows with prop_status 8 or higher are
            // left alone, and so is any value already present in prop_handelsmarke_cl, so running
            // the pass twice changes nothing further. Each touched row gets prop_editdat = NOW()
            // and prop_editor = 0.
            _SqlFuelleClearingFeldHandelsmarke = @"UPDATE dbo.prop 
INNER JOIN dbo.prok ON prop_key_prok = prok_key_prok 
INNER JOIN dbo.clmk ON prok_gln_lieferant = clmk_gln_lieferant AND prop_marke = clmk_pricat_marke 
SET prop_handelsmarke_cl = clmk_zast_marke, 
prop_editdat = NOW(), 
prop_editor = 0 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8 
AND clmk_zast_marke <> '' 
AND (prop_handelsmarke_cl IS NULL OR prop_handelsmarke_cl = '')";

            // Works like the brand pass, but the join key is prop_saison_parameter against
            // clsa_pricat_saison. Because it only fills rows where prop_saison_cl is NULL or '',
            // it must run before FuelleClearingFeldSaisonZweiteDurchlauf. If the fallback ran
            // first, every empty row would already hold 'Standard' and this lookup would no longer
            // reach it.
            _SqlFuelleClearingFeldSaison = @"UPDATE dbo.prop 
INNER JOIN dbo.prok ON prop_key_prok = prok_key_prok 
INNER JOIN dbo.clsa ON prok_gln_lieferant = clsa_gln_lieferant AND prop_saison_parameter = clsa_pricat_saison 
SET prop_saison_cl = clsa_zast_saison, 
prop_editdat = NOW(), 
prop_editor = 0 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8 
AND clsa_zast_saison <> '' 
AND (prop_saison_cl IS NULL OR prop_saison_cl = '')";

            // Writes 'Standard' into every still-empty prop_saison_cl for the prok key, with
            // prop_status below 8. The join to dbo.prok only restricts the update to prop rows
            // that have a matching prok entry; no prok column is compared or set. Unlike the other
            // clearing updates, it leaves prop_editdat and prop_editor unchanged.
            _SqlFuelleClearingFeldSaisonZwei = @"UPDATE dbo.prop 
INNER JOIN dbo.prok ON prop_key_prok = prok_key_prok 
SET prop_saison_cl = 'Standard' 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8 
AND (prop_saison_cl IS NULL OR prop_saison_cl = '')";

            // The CASE picks the first branch that matches. Example: '42' and 'L' gives '42L'
            // (digits followed by a non-digit suffix, joined without a separator). '32' and '34'
            // gives '32/34'. 'S' and 'L' also gives 'S/L', because the first branch requires the
            // first part to be all digits. 'M' and '' gives 'M'. A NULL prop_lief_groesse2 also
            // falls to ELSE, since NULL <> '' is not true. Only empty targets below status 8 are
            // filled, and this statement stamps prop_editor with 1 instead of 0.
            _SqlFuelleClearingFeldGroesse = @"UPDATE dbo.prop 
SET prop_groesse_cl = CASE 
WHEN prop_lief_groesse2 <> '' AND prop_lief_groesse REGEXP '^[0-9]+$' AND prop_lief_groesse2 NOT REGEXP '^[0-9]+$' THEN CONCAT(prop_lief_groesse, prop_lief_groesse2) 
WHEN prop_lief_groesse2 <> '' THEN CONCAT(prop_lief_groesse, '/', prop_lief_groesse2) 
ELSE prop_lief_groesse END, 
prop_editdat = NOW(), 
prop_editor = 1 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8 
AND (prop_groesse_cl IS NULL OR prop_groesse_cl = '')";

            // Depends on prop_groesse_cl having been filled, normally by
            // FuelleClearingFeldGroesse. The inner join drops rows whose built size has no clgr
            // entry, and clgr entries with an empty cleared value are ignored. An existing
            // prop_groesse_gecleart is never overwritten here. Example: prop_groesse_cl '32/34'
            // with a clgr row ('32/34', 'X') sets prop_groesse_gecleart to 'X', and only if it was
            // empty.
            _SqlFuelleFeldGroesseGecleart = @"UPDATE dbo.prop 
INNER JOIN dbo.clgr ON prop_groesse_cl = clgr_groesse 
SET prop_groesse_gecleart = clgr_groesse_gecleart, 
prop_editdat = NOW(), 
prop_editor = 0 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8 
AND prop_groesse_cl <> '' 
AND clgr_groesse_gecleart <> '' 
AND (prop_groesse_gecleart IS NULL OR prop_groesse_gecleart = '')";

            // Same lookup as the first size pass, but limited to prop_status exactly 5 and with no
            // emptiness check on prop_groesse_gecleart. For those rows, a changed clgr mapping is
            // applied again on every run, replacing earlier values.
            _SqlFuelleFeldGroesseGecleartZwei = @"UPDATE dbo.prop 
INNER JOIN dbo.clgr ON prop_groesse_cl = clgr_groesse 
SET prop_groesse_gecleart = clgr_groesse_gecleart, 
prop_editdat = NOW(), 
prop_editor = 0 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status = 5 
AND prop_groesse_cl <> '' 
AND clgr_groesse_gecleart <> ''";

            // Matches only rows whose prop_groesse_cl is exactly ''; a NULL prop_groesse_cl does
            // not satisfy = ''. Such rows arise, for example, when FuelleClearingFeldGroesse
            // concatenated two empty supplier sizes. Writing '-' into both columns also takes
            // these rows out of the emptiness filters of the other size passes and out of
            // _SqlHolleAlleNichtGeclearteGroessen.
            _SqlFuelleFeldGroesseGecleartDrei = @"UPDATE dbo.prop 
SET prop_groesse_cl = '-', prop_groesse_gecleart = '-', 
prop_editdat = NOW(), 
prop_editor = 0 
WHERE prop_key_prok = @PropKeyProk 
AND prop_status < 8
AND prop_groesse_cl = '' 
AND (prop_groesse_gecleart IS NULL OR prop_groesse_gecleart = '')";


            // Has no parameters and no client or prok condition, so it covers the whole table. It
            // returns only the prop_groesse_cl column, one row per distinct non-empty value whose
            // cleared size is still NULL or ''.
            _SqlHolleAlleNichtGeclearteGroessen = @"
SELECT DISTINCT(prop_groesse_cl) FROM dbo.prop 
WHERE prop_groesse_cl <> '' AND 
(prop_groesse_gecleart IS NULL OR prop_groesse_gecleart = '')";

            // Filters by client and prok key through @Mandant and @KeyProk, which
            // LadeArtikelFuerKatalog creates.
            _SqlSelectArtikelFuerKatalog = @"
SELECT * 
  FROM dbo.prop 
 WHERE prop_mandant = @Mandant
   AND prop_key_prok = @KeyProk";

            // An aggregate without GROUP BY yields one row even when no row matches; in that case
            // its value is NULL. The alias keeps the column name prop_key_prop, so it can be read
            // like an ordinary key column.
            _SqlSelectMaxPropKeyFuerKatalog = @"
SELECT MAX(prop_key_prop) AS prop_key_prop
  FROM prop
 WHERE prop_mandant = @Mandant
   AND prop_key_prok = @KeyProk";
        }

        /// <summary>
        /// Runs the brand clearing for every qualifying row of one prok key. The same four steps
        /// are repeated in each Fuelle method that follows, and only the SQL string differs.
        /// </summary>
        public FehlerObjekt FuelleClearingFeldHandelsmarke(ServerParameter serverParameter, int keyProk)
        {
            // Runs the base's per-call setup before the statement executes.
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleClearingFeldHandelsmarke);
            // Returns the instance's AktuelleFehlermeldungen as it stands after the statement, not
            // a value local to this call, so concurrent use of one mapper instance would share it.
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Lookup pass for the season; run it before the 'Standard' fallback so that mapped values
        /// take precedence.
        /// </summary>
        public FehlerObjekt FuelleClearingFeldSaison(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleClearingFeldSaison);
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Fallback pass that fills every remaining empty season with 'Standard'.
        /// </summary>
        public FehlerObjekt FuelleClearingFeldSaisonZweiteDurchlauf(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleClearingFeldSaisonZwei);
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Builds prop_groesse_cl; the gecleart passes and the '-' pass read its result, so it
        /// comes before them.
        /// </summary>
        public FehlerObjekt FuelleClearingFeldGroesse(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleClearingFeldGroesse);
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// First cleared-size lookup, which only fills empty targets.
        /// </summary>
        public FehlerObjekt FuelleFeldGroesseGecleart(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleFeldGroesseGecleart);
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Repeats the cleared-size lookup for status 5 rows and overwrites their existing values.
        /// </summary>
        public FehlerObjekt FuelleFeldGroesseGecleartZweiteDurchlauf(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleFeldGroesseGecleartZwei);
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Marks rows with an empty built size with '-'; it only sees them after
        /// FuelleClearingFeldGroesse has run.
        /// </summary>
        public FehlerObjekt FuelleFeldGroesseGecleartDurchlaufDrei(ServerParameter serverParameter, int keyProk)
        {
            _Initialisiere();
            IDataParameter[] parameterFuerSql = _ErstelleParameterListe(keyProk);
            _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlFuelleFeldGroesseGecleartDrei);
            return AktuelleFehlermeldungen;
        }
        
        /// <summary>
        /// Runs the table-wide distinct-size query without parameters and returns its rows as Prop
        /// objects, in which only prop_groesse_cl comes from the query.
        /// </summary>
        public ObservableCollection<Prop> HolleAlleNichtGeclearteGroessen(ServerParameter serverParameter)
        {
            _Initialisiere();
            return _FuehreSqlStatementAus(serverParameter, _SqlHolleAlleNichtGeclearteGroessen);
        }

        protected IDataParameter[] _ErstelleParameterListe(int keyProk)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@PropKeyProk", keyProk)
            };
        }

        /// <summary>
        /// Returns all prop rows of the client in serverParameter and of the given prok key. Unlike
        /// the clearing methods, it does not call _Initialisiere.
        /// </summary>
        public IList<Prop> LadeArtikelFuerKatalog(ServerParameter serverParameter, int keyProk)
        {
            // @Mandant is taken from the server parameters, not from the caller, so a caller can
            // only read rows of its own configured client.
            var parameterFuerSql = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyProk", keyProk),
            };

            var datenListe = _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlSelectArtikelFuerKatalog);

            // When the result has no elements, a new empty List<Prop> is returned, so callers
            // always get a list and can iterate it without a null check.
            if (!datenListe.HatElemente())
            {
                return new List<Prop>();
            }

            return datenListe;
        }

        /// <summary>
        /// Gives the highest prop_key_prop for one client and prok key, for example so a caller can
        /// choose a following key. Example: keys 1, 2 and 7 give 7.
        /// </summary>
        public int HoleMaxPropKeyFuerKatalog(ServerParameter serverParameter, int keyProk)
        {
            var parameterFuerSql = new[]
           {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyProk", keyProk),
            };

            var datenListe = _FuehreSqlStatementAus(serverParameter, parameterFuerSql, _SqlSelectMaxPropKeyFuerKatalog);

            // An empty result list yields 0. Because the MAX query always returns one row, the
            // case of no matching articles is decided by how that NULL value is read into
            // prop_key_prop, not by this branch.
            if (datenListe.Any())
            {
                return datenListe.First().prop_key_prop;
            }

            return 0;
        }

        /// <summary>
        /// Override hook that sets the base's standard CRUD statements. The update, insert and
        /// delete strings take their parameters from _ErstelleParameterListeFuerSpeicherung and
        /// _ErstelleParameterListeFuerLoeschung, so parameter names here and there must match
        /// exactly.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
			// Lists every row of one client through @Mandant.
			_SqlSelectAlle = @"SELECT * FROM dbo.prop WHERE prop_mandant = @Mandant";

			// The full key is client, prok key and prop key; all three must be given to find one
			// row.
			_SqlSelectEinen = @"SELECT * FROM dbo.prop WHERE prop_mandant = @PropMandant   AND prop_key_prok = @PropKeyProk   AND prop_key_prop = @PropKeyProp";

			// Uses the same three-part key as the single select, fed by
			// _ErstelleParameterListeFuerLoeschung.
			_SqlDelete = @"DELETE FROM dbo.prop WHERE prop_mandant = @PropMandant   AND prop_key_prok = @PropKeyProk   AND prop_key_prop = @PropKeyProp";

			// Every non-key column is overwritten from the Prop, including the clearing columns
			// and prop_editor and prop_editdat. Saving a Prop that was read before a clearing pass
			// therefore writes its old values back over the cleared ones. The three key columns
			// appear only in WHERE, so a changed key never updates a row; it only fails to find
			// one.
			_SqlUpdate = @" UPDATE dbo.prop    SET prop_ean = @PropEan,        prop_gln_hersteller = @PropGlnHersteller,        prop_herst_artnr = @PropHerstArtnr,        prop_qs_id = @PropQsId,        prop_wgru_eas = @PropWgruEas,        prop_wgru_fedas = @PropWgruFedas,        prop_wgru_dtb = @PropWgruDtb,        prop_wgru_lief = @PropWgruLief,        prop_wgru_ble = @PropWgruBle,        prop_wgru_bte = @PropWgruBte,        prop_wgru_text = @PropWgruText,        prop_fedas_gg = @PropFedasGg,        prop_lief_artnr = @PropLiefArtnr,        prop_lief_artikelname = @PropLiefArtikelname,        prop_lief_groesse = @PropLiefGroesse,        prop_lief_groesse2 = @PropLiefGroesse2,        prop_herst_groesse1 = @PropHerstGroesse1,        prop_eas_farbe = @PropEasFarbe,        prop_bte_farbe = @PropBteFarbe,        prop_lief_farbe = @PropLiefFarbe,        prop_hersteller_farbe = @PropHerstellerFarbe,        prop_material_id = @PropMaterialId,        prop_form = @PropForm,        prop_lief_gg = @PropLiefGg,        prop_lief_material = @PropLiefMaterial,        prop_artikelname = @PropArtikelname,        prop_plu_text = @PropPluText,        prop_beschreibung = @PropBeschreibung,        prop_marke = @PropMarke,        prop_kollektionskennzeichen = @PropKollektionskennzeichen,        prop_bildname = @PropBildname,        prop_mindestbestellmenge = @PropMindestbestellmenge,        prop_maxbestellmenge = @PropMaxbestellmenge,        prop_bestelleinheit = @PropBestelleinheit,        prop_verbrauchereinheit = @PropVerbrauchereinheit,        prop_nos_aktiv = @PropNosAktiv,        prop_vpe1 = @PropVpe1,        prop_vpe2 = @PropVpe2,        prop_vpe3 = @PropVpe3,        prop_vpe4 = @PropVpe4,        prop_vpe5 = @PropVpe5,        prop_ursprungsland = @PropUrsprungsland,        prop_nachlieferung = @PropNachlieferung,        prop_lieferbar_von = @PropLieferbarVon,        prop_lieferbar_bis = @PropLieferbarBis,        prop_bestellbar_von = @PropBestellbarVon,        prop_bestellbar_bis = @PropBestellbarBis,        prop_anfangsdatum_von = @PropAnfangsdatumVon,        prop_endedatum_bis = @PropEndedatumBis,        prop_saison_info = @PropSaisonInfo,        prop_saison_parameter = @PropSaisonParameter,        prop_saison_name = @PropSaisonName,        prop_saison_jahr = @PropSaisonJahr,        prop_anlagedatum = @PropAnlagedatum,        prop_editor = @PropEditor,        prop_editdat = @PropEditdat,        prop_eveinheit = @PropEveinheit,        prop_verpackungsart = @PropVerpackungsart,        prop_fakturiereinheit = @PropFakturiereinheit,        prop_ek_waer = @PropEkWaer,        prop_ek_brutto = @PropEkBrutto,        prop_herst_ek_brutto = @PropHerstEkBrutto,        prop_vk_waer = @PropVkWaer,        prop_vk_soll = @PropVkSoll,        prop_vk_grosshandel = @PropVkGrosshandel,        prop_grosshandel_waer = @PropGrosshandelWaer,        prop_mwst_proz = @PropMwstProz,        prop_aktion = @PropAktion,        prop_lief_weite = @PropLiefWeite,        prop_selviro_artnr = @PropSelviroArtnr,        prop_wgru_selviro = @PropWgruSelviro,        prop_wgru_selviro_bez = @PropWgruSelviroBez,        prop_sortimentskennzeichen = @PropSortimentskennzeichen,        prop_Konditionsgruppe = @PropKonditionsgruppe,        prop_laenge = @PropLaenge,        prop_breite = @PropBreite,        prop_hoehe = @PropHoehe,        prop_masseinheit_abmessung = @PropMasseinheitAbmessung,        prop_nettogewicht = @PropNettogewicht,        prop_bruttogewicht = @PropBruttogewicht,        prop_masseinheit_gewicht = @PropMasseinheitGewicht,        prop_handhabung = @PropHandhabung,        prop_handhabung_text = @PropHandhabungText,        prop_sortiert = @PropSortiert,        prop_vertriebsstatus = @PropVertriebsstatus,        prop_status = @PropStatus,        prop_prio_gg_status = @PropPrioGgStatus,        prop_handlungsanforderung = @PropHandlungsanforderung,        prop_verfuegbarkeitshinweis = @PropVerfuegbarkeitshinweis,        prop_kaeufer_artnr = @PropKaeuferArtnr,        prop_Zolltarifeinheit = @PropZolltarifeinheit,        prop_seriennr = @PropSeriennr,        prop_ean_ersatzartiekl = @PropEanErsatzartiekl,        prop_aktionskennzeichen = @PropAktionskennzeichen,        prop_vk_aktion = @PropVkAktion,        prop_aktionspreis_von = @PropAktionspreisVon,        prop_aktionspreis_bis = @PropAktionspreisBis,        prop_geschlecht = @PropGeschlecht,        prop_sonderposten = @PropSonderposten,        prop_flaechenartikel = @PropFlaechenartikel,        prop_kommission = @PropKommission,        prop_eigenmarke = @PropEigenmarke,        prop_Praesens = @PropPraesens,        prop_funktion = @PropFunktion,        prop_pflegekennzeichen = @PropPflegekennzeichen,        prop_design = @PropDesign,        prop_preisbasis = @PropPreisbasis,        prop_flaeche = @PropFlaeche,        prop_verantwortung = @PropVerantwortung,        prop_bildname2 = @PropBildname2,        prop_bildname3 = @PropBildname3,        prop_bildname4 = @PropBildname4,        prop_attribut1 = @PropAttribut1,        prop_attribut1_bez = @PropAttribut1Bez,        prop_attribut2 = @PropAttribut2,        prop_attribut2_bez = @PropAttribut2Bez,        prop_attribut3 = @PropAttribut3,        prop_attribut3_bez = @PropAttribut3Bez,        prop_attribut4 = @PropAttribut4,        prop_attribut4_bez = @PropAttribut4Bez,        prop_attribut5 = @PropAttribut5,        prop_attribut5_bez = @PropAttribut5Bez,        prop_fruehester_lieftermin2 = @PropFruehesterLieftermin2,        prop_spaetester_liefertermin2 = @PropSpaetesterLiefertermin2,        prop_fruehester_lieftermin3 = @PropFruehesterLieftermin3,        prop_spaetester_liefertermin3 = @PropSpaetesterLiefertermin3,        prop_fruehester_lieftermin4 = @PropFruehesterLieftermin4,        prop_spaetester_liefertermin4 = @PropSpaetesterLiefertermin4,        prop_fruehester_lieftermin5 = @PropFruehesterLieftermin5,        prop_spaetester_liefertermin5 = @PropSpaetesterLiefertermin5,        prop_geschaeftsmodell_variante = @PropGeschaeftsmodellVariante,        prop_handelsmarke_cl = @PropHandelsmarkeCl,        prop_saison_cl = @PropSaisonCl,        prop_groesse_cl = @PropGroesseCl,        prop_groesse_gecleart = @PropGroesseGecleart,        prop_groesse_erzeugt = @PropGroesseErzeugt WHERE prop_mandant = @PropMandant   AND prop_key_prok = @PropKeyProk   AND prop_key_prop = @PropKeyProp";

			// The column list and the VALUES list are paired by position, so both lists must keep
			// the same order. Mixed-case names such as prop_Konditionsgruppe,
			// prop_Zolltarifeinheit and prop_Praesens are written exactly as they stand in the
			// table.
			_SqlInsert = @"INSERT dbo.prop (prop_mandant, prop_key_prok, prop_key_prop, prop_ean,   prop_gln_hersteller, prop_herst_artnr, prop_qs_id,   prop_wgru_eas, prop_wgru_fedas, prop_wgru_dtb, prop_wgru_lief,   prop_wgru_ble, prop_wgru_bte, prop_wgru_text,   prop_fedas_gg, prop_lief_artnr, prop_lief_artikelname, prop_lief_groesse,   prop_lief_groesse2, prop_herst_groesse1, prop_eas_farbe, prop_bte_farbe,   prop_lief_farbe, prop_hersteller_farbe, prop_material_id, prop_form,   prop_lief_gg, prop_lief_material, prop_artikelname, prop_plu_text,   prop_beschreibung, prop_marke, prop_kollektionskennzeichen, prop_bildname,   prop_mindestbestellmenge, prop_maxbestellmenge, prop_bestelleinheit, prop_verbrauchereinheit,   prop_nos_aktiv, prop_vpe1, prop_vpe2, prop_vpe3,   prop_vpe4, prop_vpe5, prop_ursprungsland, prop_nachlieferung,   prop_lieferbar_von, prop_lieferbar_bis, prop_bestellbar_von, prop_bestellbar_bis,   prop_anfangsdatum_von, prop_endedatum_bis, prop_saison_info, prop_saison_parameter,   prop_saison_name, prop_saison_jahr, prop_anlagedatum, prop_editor,   prop_editdat, prop_eveinheit, prop_verpackungsart, prop_fakturiereinheit,   prop_ek_waer, prop_ek_brutto, prop_herst_ek_brutto, prop_vk_waer,   prop_vk_soll, prop_vk_grosshandel, prop_grosshandel_waer, prop_mwst_proz,   prop_aktion, prop_lief_weite, prop_selviro_artnr, prop_wgru_selviro,   prop_wgru_selviro_bez, prop_sortimentskennzeichen, prop_Konditionsgruppe, prop_laenge,   prop_breite, prop_hoehe, prop_masseinheit_abmessung, prop_nettogewicht,   prop_bruttogewicht, prop_masseinheit_gewicht, prop_handhabung, prop_handhabung_text,   prop_sortiert, prop_vertriebsstatus, prop_status, prop_prio_gg_status, prop_handlungsanforderung,   prop_verfuegbarkeitshinweis, prop_kaeufer_artnr, prop_Zolltarifeinheit, prop_seriennr,   prop_ean_ersatzartiekl, prop_aktionskennzeichen, prop_vk_aktion, prop_aktionspreis_von,   prop_aktionspreis_bis, prop_geschlecht, prop_sonderposten, prop_flaechenartikel,   prop_kommission, prop_eigenmarke, prop_Praesens, prop_funktion,   prop_pflegekennzeichen, prop_design, prop_preisbasis, prop_flaeche,   prop_verantwortung, prop_bildname2, prop_bildname3, prop_bildname4,   prop_attribut1, prop_attribut1_bez, prop_attribut2, prop_attribut2_bez,   prop_attribut3, prop_attribut3_bez, prop_attribut4, prop_attribut4_bez,   prop_attribut5, prop_attribut5_bez, prop_fruehester_lieftermin2, prop_spaetester_liefertermin2,   prop_fruehester_lieftermin3, prop_spaetester_liefertermin3, prop_fruehester_lieftermin4, prop_spaetester_liefertermin4,   prop_fruehester_lieftermin5, prop_spaetester_liefertermin5, prop_geschaeftsmodell_variante, prop_handelsmarke_cl,  prop_saison_cl, prop_groesse_cl, prop_groesse_gecleart, prop_groesse_erzeugt) VALUES (@PropMandant, @PropKeyProk, @PropKeyProp, @PropEan,   @PropGlnHersteller, @PropHerstArtnr, @PropQsId,   @PropWgruEas, @PropWgruFedas, @PropWgruDtb, @PropWgruLief,   @PropWgruBle, @PropWgruBte, @PropWgruText,   @PropFedasGg, @PropLiefArtnr, @PropLiefArtikelname, @PropLiefGroesse,   @PropLiefGroesse2, @PropHerstGroesse1, @PropEasFarbe, @PropBteFarbe,   @PropLiefFarbe, @PropHerstellerFarbe, @PropMaterialId, @PropForm,   @PropLiefGg, @PropLiefMaterial, @PropArtikelname, @PropPluText,   @PropBeschreibung, @PropMarke, @PropKollektionskennzeichen, @PropBildname,   @PropMindestbestellmenge, @PropMaxbestellmenge, @PropBestelleinheit, @PropVerbrauchereinheit,   @PropNosAktiv, @PropVpe1, @PropVpe2, @PropVpe3,   @PropVpe4, @PropVpe5, @PropUrsprungsland, @PropNachlieferung,   @PropLieferbarVon, @PropLieferbarBis, @PropBestellbarVon, @PropBestellbarBis,   @PropAnfangsdatumVon, @PropEndedatumBis, @PropSaisonInfo, @PropSaisonParameter,   @PropSaisonName, @PropSaisonJahr, @PropAnlagedatum, @PropEditor,   @PropEditdat, @PropEveinheit, @PropVerpackungsart, @PropFakturiereinheit,   @PropEkWaer, @PropEkBrutto, @PropHerstEkBrutto, @PropVkWaer,   @PropVkSoll, @PropVkGrosshandel, @PropGrosshandelWaer, @PropMwstProz,   @PropAktion, @PropLiefWeite, @PropSelviroArtnr, @PropWgruSelviro,   @PropWgruSelviroBez, @PropSortimentskennzeichen, @PropKonditionsgruppe, @PropLaenge,   @PropBreite, @PropHoehe, @PropMasseinheitAbmessung, @PropNettogewicht,   @PropBruttogewicht, @PropMasseinheitGewicht, @PropHandhabung, @PropHandhabungText,   @PropSortiert, @PropVertriebsstatus, @PropStatus, @PropPrioGgStatus, @PropHandlungsanforderung,   @PropVerfuegbarkeitshinweis, @PropKaeuferArtnr, @PropZolltarifeinheit, @PropSeriennr,   @PropEanErsatzartiekl, @PropAktionskennzeichen, @PropVkAktion, @PropAktionspreisVon,   @PropAktionspreisBis, @PropGeschlecht, @PropSonderposten, @PropFlaechenartikel,   @PropKommission, @PropEigenmarke, @PropPraesens, @PropFunktion,   @PropPflegekennzeichen, @PropDesign, @PropPreisbasis, @PropFlaeche,   @PropVerantwortung, @PropBildname2, @PropBildname3, @PropBildname4,   @PropAttribut1, @PropAttribut1Bez, @PropAttribut2, @PropAttribut2Bez,   @PropAttribut3, @PropAttribut3Bez, @PropAttribut4, @PropAttribut4Bez,   @PropAttribut5, @PropAttribut5Bez, @PropFruehesterLieftermin2, @PropSpaetesterLiefertermin2,   @PropFruehesterLieftermin3, @PropSpaetesterLiefertermin3, @PropFruehesterLieftermin4, @PropSpaetesterLiefertermin4,   @PropFruehesterLieftermin5, @PropSpaetesterLiefertermin5, @PropGeschaeftsmodellVariante, @PropHandelsmarkeCl,   @PropSaisonCl, @PropGroesseCl, @PropGroesseGecleart, @PropGroesseErzeugt)";

			// Deletes all prop rows of one client, across all prok keys.
			_SqlDeleteFuerFilter = @"DELETE FROM dbo.prop WHERE prop_mandant = @Mandant";
        }

        /// <summary>
        /// Only the client part of the key is checked; prop_key_prok and prop_key_prop pass through
        /// unchecked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Prop element)
        {
            // prop_mandant is read as a byte, so the only value this rejects is 0. The exception
            // carries no message.
            if (element.prop_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Builds one Prop per record by reading each column by name through the base's
        /// _ErmittleWert. The type argument must match the Prop property type: the nullable ones
        /// (DateTime?, Decimal?, Int16?) accept database NULL, while the value types require the
        /// column to hold a value. Mixed-case column names map onto lower-case properties, for
        /// example prop_Konditionsgruppe to prop_konditionsgruppe.
        /// </summary>
        public override Prop ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var datenObjekt = new Prop();

            // The three key columns come first; together they identify the row for update and
            // delete.
            datenObjekt.prop_mandant = _ErmittleWert<byte>(datensatz, "prop_mandant");
            datenObjekt.prop_key_prok = _ErmittleWert<int>(datensatz, "prop_key_prok");
            datenObjekt.prop_key_prop = _ErmittleWert<int>(datensatz, "prop_key_prop");
            datenObjekt.prop_ean = _ErmittleWert<string>(datensatz, "prop_ean");
            datenObjekt.prop_gln_hersteller = _ErmittleWert<string>(datensatz, "prop_gln_hersteller");
            datenObjekt.prop_herst_artnr = _ErmittleWert<string>(datensatz, "prop_herst_artnr");
            datenObjekt.prop_qs_id = _ErmittleWert<string>(datensatz, "prop_qs_id");
            datenObjekt.prop_wgru_eas = _ErmittleWert<string>(datensatz, "prop_wgru_eas");
            datenObjekt.prop_wgru_fedas = _ErmittleWert<string>(datensatz, "prop_wgru_fedas");
            datenObjekt.prop_wgru_dtb = _ErmittleWert<string>(datensatz, "prop_wgru_dtb");
            datenObjekt.prop_wgru_lief = _ErmittleWert<string>(datensatz, "prop_wgru_lief");
            datenObjekt.prop_wgru_ble = _ErmittleWert<string>(datensatz, "prop_wgru_ble");
            datenObjekt.prop_wgru_bte = _ErmittleWert<string>(datensatz, "prop_wgru_bte");
            datenObjekt.prop_wgru_text = _ErmittleWert<string>(datensatz, "prop_wgru_text");
            datenObjekt.prop_fedas_gg = _ErmittleWert<string>(datensatz, "prop_fedas_gg");
            datenObjekt.prop_lief_artnr = _ErmittleWert<string>(datensatz, "prop_lief_artnr");
            datenObjekt.prop_lief_artikelname = _ErmittleWert<string>(datensatz, "prop_lief_artikelname");
            datenObjekt.prop_lief_groesse = _ErmittleWert<string>(datensatz, "prop_lief_groesse");
            datenObjekt.prop_lief_groesse2 = _ErmittleWert<string>(datensatz, "prop_lief_groesse2");
            datenObjekt.prop_herst_groesse1 = _ErmittleWert<string>(datensatz, "prop_herst_groesse1");
            datenObjekt.prop_eas_farbe = _ErmittleWert<string>(datensatz, "prop_eas_farbe");
            datenObjekt.prop_bte_farbe = _ErmittleWert<string>(datensatz, "prop_bte_farbe");
            datenObjekt.prop_lief_farbe = _ErmittleWert<string>(datensatz, "prop_lief_farbe");
            datenObjekt.prop_hersteller_farbe = _ErmittleWert<string>(datensatz, "prop_hersteller_farbe");
            datenObjekt.prop_material_id = _ErmittleWert<string>(datensatz, "prop_material_id");
            datenObjekt.prop_form = _ErmittleWert<string>(datensatz, "prop_form");
            datenObjekt.prop_lief_gg = _ErmittleWert<string>(datensatz, "prop_lief_gg");
            datenObjekt.prop_lief_material = _ErmittleWert<string>(datensatz, "prop_lief_material");
            datenObjekt.prop_artikelname = _ErmittleWert<string>(datensatz, "prop_artikelname");
            datenObjekt.prop_plu_text = _ErmittleWert<string>(datensatz, "prop_plu_text");
            datenObjekt.prop_beschreibung = _ErmittleWert<string>(datensatz, "prop_beschreibung");
            datenObjekt.prop_marke = _ErmittleWert<string>(datensatz, "prop_marke");
            datenObjekt.prop_kollektionskennzeichen = _ErmittleWert<string>(datensatz, "prop_kollektionskennzeichen");
            datenObjekt.prop_bildname = _ErmittleWert<string>(datensatz, "prop_bildname");
            datenObjekt.prop_mindestbestellmenge = _ErmittleWert<decimal>(datensatz, "prop_mindestbestellmenge");
            datenObjekt.prop_maxbestellmenge = _ErmittleWert<decimal>(datensatz, "prop_maxbestellmenge");
            datenObjekt.prop_bestelleinheit = _ErmittleWert<bool>(datensatz, "prop_bestelleinheit");
            datenObjekt.prop_verbrauchereinheit = _ErmittleWert<decimal>(datensatz, "prop_verbrauchereinheit");
            datenObjekt.prop_nos_aktiv = _ErmittleWert<bool>(datensatz, "prop_nos_aktiv");
            datenObjekt.prop_vpe1 = _ErmittleWert<decimal>(datensatz, "prop_vpe1");
            datenObjekt.prop_vpe2 = _ErmittleWert<decimal>(datensatz, "prop_vpe2");
            datenObjekt.prop_vpe3 = _ErmittleWert<decimal>(datensatz, "prop_vpe3");
            datenObjekt.prop_vpe4 = _ErmittleWert<decimal>(datensatz, "prop_vpe4");
            datenObjekt.prop_vpe5 = _ErmittleWert<decimal>(datensatz, "prop_vpe5");
            datenObjekt.prop_ursprungsland = _ErmittleWert<string>(datensatz, "prop_ursprungsland");
            datenObjekt.prop_nachlieferung = _ErmittleWert<bool>(datensatz, "prop_nachlieferung");
            datenObjekt.prop_lieferbar_von = _ErmittleWert<DateTime?>(datensatz, "prop_lieferbar_von");
            datenObjekt.prop_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz, "prop_lieferbar_bis");
            datenObjekt.prop_bestellbar_von = _ErmittleWert<DateTime?>(datensatz, "prop_bestellbar_von");
            datenObjekt.prop_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz, "prop_bestellbar_bis");
            datenObjekt.prop_anfangsdatum_von = _ErmittleWert<DateTime?>(datensatz, "prop_anfangsdatum_von");
            datenObjekt.prop_endedatum_bis = _ErmittleWert<DateTime?>(datensatz, "prop_endedatum_bis");
            datenObjekt.prop_saison_info = _ErmittleWert<string>(datensatz, "prop_saison_info");
            datenObjekt.prop_saison_parameter = _ErmittleWert<string>(datensatz, "prop_saison_parameter");
            datenObjekt.prop_saison_name = _ErmittleWert<string>(datensatz, "prop_saison_name");
            datenObjekt.prop_saison_jahr = _ErmittleWert<Int16?>(datensatz, "prop_saison_jahr");
            // prop_anlagedatum and prop_editdat are read as non-nullable DateTime, unlike the
            // optional date ranges above and below.
            datenObjekt.prop_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prop_anlagedatum");
            datenObjekt.prop_editor = _ErmittleWert<Int16>(datensatz, "prop_editor");
            datenObjekt.prop_editdat = _ErmittleWert<DateTime>(datensatz, "prop_editdat");
            datenObjekt.prop_eveinheit = _ErmittleWert<string>(datensatz, "prop_eveinheit");
            datenObjekt.prop_verpackungsart = _ErmittleWert<string>(datensatz, "prop_verpackungsart");
            datenObjekt.prop_fakturiereinheit = _ErmittleWert<bool>(datensatz, "prop_fakturiereinheit");
            datenObjekt.prop_ek_waer = _ErmittleWert<string>(datensatz, "prop_ek_waer");
            datenObjekt.prop_ek_brutto = _ErmittleWert<Decimal?>(datensatz, "prop_ek_brutto");
            datenObjekt.prop_herst_ek_brutto = _ErmittleWert<Decimal?>(datensatz, "prop_herst_ek_brutto");
            datenObjekt.prop_vk_waer = _ErmittleWert<string>(datensatz, "prop_vk_waer");
            datenObjekt.prop_vk_soll = _ErmittleWert<Decimal?>(datensatz, "prop_vk_soll");
            datenObjekt.prop_vk_grosshandel = _ErmittleWert<Decimal?>(datensatz, "prop_vk_grosshandel");
            datenObjekt.prop_grosshandel_waer = _ErmittleWert<string>(datensatz, "prop_grosshandel_waer");
            datenObjekt.prop_mwst_proz = _ErmittleWert<Decimal?>(datensatz, "prop_mwst_proz");
            datenObjekt.prop_aktion = _ErmittleWert<string>(datensatz, "prop_aktion");
            datenObjekt.prop_lief_weite = _ErmittleWert<string>(datensatz, "prop_lief_weite");
            datenObjekt.prop_selviro_artnr = _ErmittleWert<string>(datensatz, "prop_selviro_artnr");
            datenObjekt.prop_wgru_selviro = _ErmittleWert<string>(datensatz, "prop_wgru_selviro");
            datenObjekt.prop_wgru_selviro_bez = _ErmittleWert<string>(datensatz, "prop_wgru_selviro_bez");
            datenObjekt.prop_sortimentskennzeichen = _ErmittleWert<string>(datensatz, "prop_sortimentskennzeichen");
            datenObjekt.prop_konditionsgruppe = _ErmittleWert<string>(datensatz, "prop_Konditionsgruppe");
            datenObjekt.prop_laenge = _ErmittleWert<Decimal?>(datensatz, "prop_laenge");
            datenObjekt.prop_breite = _ErmittleWert<Decimal?>(datensatz, "prop_breite");
            datenObjekt.prop_hoehe = _ErmittleWert<Decimal?>(datensatz, "prop_hoehe");
            datenObjekt.prop_masseinheit_abmessung = _ErmittleWert<string>(datensatz, "prop_masseinheit_abmessung");
            datenObjekt.prop_nettogewicht = _ErmittleWert<Decimal?>(datensatz, "prop_nettogewicht");
            datenObjekt.prop_bruttogewicht = _ErmittleWert<Decimal?>(datensatz, "prop_bruttogewicht");
            datenObjekt.prop_masseinheit_gewicht = _ErmittleWert<string>(datensatz, "prop_masseinheit_gewicht");
            datenObjekt.prop_handhabung = _ErmittleWert<string>(datensatz, "prop_handhabung");
            datenObjekt.prop_handhabung_text = _ErmittleWert<string>(datensatz, "prop_handhabung_text");
            datenObjekt.prop_sortiert = _ErmittleWert<Int16?>(datensatz, "prop_sortiert");
            datenObjekt.prop_vertriebsstatus = _ErmittleWert<string>(datensatz, "prop_vertriebsstatus");
            // Both status columns are read as signed bytes; the clearing SQL compares prop_status
            // against 5 and 8.
            datenObjekt.prop_status = _ErmittleWert<SByte>(datensatz, "prop_status");
            datenObjekt.prop_prio_gg_status = _ErmittleWert<SByte>(datensatz, "prop_prio_gg_status");
            datenObjekt.prop_handlungsanforderung = _ErmittleWert<string>(datensatz, "prop_handlungsanforderung");
            datenObjekt.prop_verfuegbarkeitshinweis = _ErmittleWert<string>(datensatz, "prop_verfuegbarkeitshinweis");
            datenObjekt.prop_kaeufer_artnr = _ErmittleWert<string>(datensatz, "prop_kaeufer_artnr");
            datenObjekt.prop_zolltarifeinheit = _ErmittleWert<string>(datensatz, "prop_Zolltarifeinheit");
            datenObjekt.prop_seriennr = _ErmittleWert<string>(datensatz, "prop_seriennr");
            datenObjekt.prop_ean_ersatzartiekl = _ErmittleWert<string>(datensatz, "prop_ean_ersatzartiekl");
            datenObjekt.prop_aktionskennzeichen = _ErmittleWert<string>(datensatz, "prop_aktionskennzeichen");
            datenObjekt.prop_vk_aktion = _ErmittleWert<Decimal?>(datensatz, "prop_vk_aktion");
            datenObjekt.prop_aktionspreis_von = _ErmittleWert<DateTime?>(datensatz, "prop_aktionspreis_von");
            datenObjekt.prop_aktionspreis_bis = _ErmittleWert<DateTime?>(datensatz, "prop_aktionspreis_bis");
            datenObjekt.prop_geschlecht = _ErmittleWert<string>(datensatz, "prop_geschlecht");
            datenObjekt.prop_sonderposten = _ErmittleWert<bool>(datensatz, "prop_sonderposten");
            datenObjekt.prop_flaechenartikel = _ErmittleWert<bool>(datensatz, "prop_flaechenartikel");
            datenObjekt.prop_kommission = _ErmittleWert<bool>(datensatz, "prop_kommission");
            datenObjekt.prop_eigenmarke = _ErmittleWert<bool>(datensatz, "prop_eigenmarke");
            datenObjekt.prop_praesens = _ErmittleWert<bool>(datensatz, "prop_Praesens");
            datenObjekt.prop_funktion = _ErmittleWert<string>(datensatz, "prop_funktion");
            datenObjekt.prop_pflegekennzeichen = _ErmittleWert<string>(datensatz, "prop_pflegekennzeichen");
            datenObjekt.prop_design = _ErmittleWert<string>(datensatz, "prop_design");
            datenObjekt.prop_preisbasis = _ErmittleWert<string>(datensatz, "prop_preisbasis");
            datenObjekt.prop_flaeche = _ErmittleWert<string>(datensatz, "prop_flaeche");
            datenObjekt.prop_verantwortung = _ErmittleWert<string>(datensatz, "prop_verantwortung");
            datenObjekt.prop_bildname2 = _ErmittleWert<string>(datensatz, "prop_bildname2");
            datenObjekt.prop_bildname3 = _ErmittleWert<string>(datensatz, "prop_bildname3");
            datenObjekt.prop_bildname4 = _ErmittleWert<string>(datensatz, "prop_bildname4");
            datenObjekt.prop_attribut1 = _ErmittleWert<string>(datensatz, "prop_attribut1");
            datenObjekt.prop_attribut1_bez = _ErmittleWert<string>(datensatz, "prop_attribut1_bez");
            datenObjekt.prop_attribut2 = _ErmittleWert<string>(datensatz, "prop_attribut2");
            datenObjekt.prop_attribut2_bez = _ErmittleWert<string>(datensatz, "prop_attribut2_bez");
            datenObjekt.prop_attribut3 = _ErmittleWert<string>(datensatz, "prop_attribut3");
            datenObjekt.prop_attribut3_bez = _ErmittleWert<string>(datensatz, "prop_attribut3_bez");
            datenObjekt.prop_attribut4 = _ErmittleWert<string>(datensatz, "prop_attribut4");
            datenObjekt.prop_attribut4_bez = _ErmittleWert<string>(datensatz, "prop_attribut4_bez");
            datenObjekt.prop_attribut5 = _ErmittleWert<string>(datensatz, "prop_attribut5");
            datenObjekt.prop_attribut5_bez = _ErmittleWert<string>(datensatz, "prop_attribut5_bez");
            // The second to fifth delivery windows are optional and read as nullable dates.
            datenObjekt.prop_fruehester_lieftermin2 = _ErmittleWert<System.DateTime?>(datensatz, "prop_fruehester_lieftermin2");
            datenObjekt.prop_spaetester_liefertermin2 = _ErmittleWert<System.DateTime?>(datensatz, "prop_spaetester_liefertermin2");
            datenObjekt.prop_fruehester_lieftermin3 = _ErmittleWert<System.DateTime?>(datensatz, "prop_fruehester_lieftermin3");
            datenObjekt.prop_spaetester_liefertermin3 = _ErmittleWert<System.DateTime?>(datensatz, "prop_spaetester_liefertermin3");
            datenObjekt.prop_fruehester_lieftermin4 = _ErmittleWert<System.DateTime?>(datensatz, "prop_fruehester_lieftermin4");
            datenObjekt.prop_spaetester_liefertermin4 = _ErmittleWert<System.DateTime?>(datensatz, "prop_spaetester_liefertermin4");
            datenObjekt.prop_fruehester_lieftermin5 = _ErmittleWert<System.DateTime?>(datensatz, "prop_fruehester_lieftermin5");
            datenObjekt.prop_spaetester_liefertermin5 = _ErmittleWert<System.DateTime?>(datensatz, "prop_spaetester_liefertermin5");
            datenObjekt.prop_geschaeftsmodell_variante = _ErmittleWert<string>(datensatz, "prop_geschaeftsmodell_variante");
            datenObjekt.prop_handelsmarke_cl = _ErmittleWert<string>(datensatz, "prop_handelsmarke_cl");
            datenObjekt.prop_saison_cl = _ErmittleWert<string>(datensatz, "prop_saison_cl");
            datenObjekt.prop_groesse_cl = _ErmittleWert<string>(datensatz, "prop_groesse_cl");
            datenObjekt.prop_groesse_gecleart = _ErmittleWert<string>(datensatz, "prop_groesse_gecleart");
            datenObjekt.prop_groesse_erzeugt = _ErmittleWert<bool>(datensatz, "prop_groesse_erzeugt");

            // Set only after every column has been read, so a Prop marked IstVollstaendig carries
            // the full row.
            datenObjekt.Status = ElementStatus.IstVollstaendig;

            return datenObjekt;
        }

        /// <summary>
        /// Used for both _SqlInsert and _SqlUpdate, so it must supply every placeholder of both.
        /// Insert uses the three key parameters as values and update uses them in WHERE. Each
        /// parameter name corresponds to one column of the statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prop element)
        {
            return new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@PropMandant", element.prop_mandant),
				Abfragen.ErzeugeParameter("@PropKeyProk", element.prop_key_prok),
				Abfragen.ErzeugeParameter("@PropKeyProp", element.prop_key_prop),
				Abfragen.ErzeugeParameter("@PropEan", element.prop_ean),
				Abfragen.ErzeugeParameter("@PropGlnHersteller", element.prop_gln_hersteller),
				Abfragen.ErzeugeParameter("@PropHerstArtnr", element.prop_herst_artnr),
				Abfragen.ErzeugeParameter("@PropQsId", element.prop_qs_id),
				Abfragen.ErzeugeParameter("@PropWgruEas", element.prop_wgru_eas),
				Abfragen.ErzeugeParameter("@PropWgruFedas", element.prop_wgru_fedas),
				Abfragen.ErzeugeParameter("@PropWgruDtb", element.prop_wgru_dtb),
				Abfragen.ErzeugeParameter("@PropWgruLief", element.prop_wgru_lief),
				Abfragen.ErzeugeParameter("@PropWgruBle", element.prop_wgru_ble),
				Abfragen.ErzeugeParameter("@PropWgruBte", element.prop_wgru_bte),
				Abfragen.ErzeugeParameter("@PropWgruText", element.prop_wgru_text),
				Abfragen.ErzeugeParameter("@PropFedasGg", element.prop_fedas_gg),
				Abfragen.ErzeugeParameter("@PropLiefArtnr", element.prop_lief_artnr),
				Abfragen.ErzeugeParameter("@PropLiefArtikelname", element.prop_lief_artikelname),
				Abfragen.ErzeugeParameter("@PropLiefGroesse", element.prop_lief_groesse),
				Abfragen.ErzeugeParameter("@PropLiefGroesse2", element.prop_lief_groesse2),
				Abfragen.ErzeugeParameter("@PropHerstGroesse1", element.prop_herst_groesse1),
				Abfragen.ErzeugeParameter("@PropEasFarbe", element.prop_eas_farbe),
				Abfragen.ErzeugeParameter("@PropBteFarbe", element.prop_bte_farbe),
				Abfragen.ErzeugeParameter("@PropLiefFarbe", element.prop_lief_farbe),
				Abfragen.ErzeugeParameter("@PropHerstellerFarbe", element.prop_hersteller_farbe),
				Abfragen.ErzeugeParameter("@PropMaterialId", element.prop_material_id),
				Abfragen.ErzeugeParameter("@PropForm", element.prop_form),
				Abfragen.ErzeugeParameter("@PropLiefGg", element.prop_lief_gg),
				Abfragen.ErzeugeParameter("@PropLiefMaterial", element.prop_lief_material),
				Abfragen.ErzeugeParameter("@PropArtikelname", element.prop_artikelname),
				Abfragen.ErzeugeParameter("@PropPluText", element.prop_plu_text),
				Abfragen.ErzeugeParameter("@PropBeschreibung", element.prop_beschreibung),
				Abfragen.ErzeugeParameter("@PropMarke", element.prop_marke),
				Abfragen.ErzeugeParameter("@PropKollektionskennzeichen", element.prop_kollektionskennzeichen),
				Abfragen.ErzeugeParameter("@PropBildname", element.prop_bildname),
				Abfragen.ErzeugeParameter("@PropMindestbestellmenge", element.prop_mindestbestellmenge),
				Abfragen.ErzeugeParameter("@PropMaxbestellmenge", element.prop_maxbestellmenge),
				Abfragen.ErzeugeParameter("@PropBestelleinheit", element.prop_bestelleinheit),
				Abfragen.ErzeugeParameter("@PropVerbrauchereinheit", element.prop_verbrauchereinheit),
				Abfragen.ErzeugeParameter("@PropNosAktiv", element.prop_nos_aktiv),
				Abfragen.ErzeugeParameter("@PropVpe1", element.prop_vpe1),
				Abfragen.ErzeugeParameter("@PropVpe2", element.prop_vpe2),
				Abfragen.ErzeugeParameter("@PropVpe3", element.prop_vpe3),
				Abfragen.ErzeugeParameter("@PropVpe4", element.prop_vpe4),
				Abfragen.ErzeugeParameter("@PropVpe5", element.prop_vpe5),
				Abfragen.ErzeugeParameter("@PropUrsprungsland", element.prop_ursprungsland),
				Abfragen.ErzeugeParameter("@PropNachlieferung", element.prop_nachlieferung),
				Abfragen.ErzeugeParameter("@PropLieferbarVon", element.prop_lieferbar_von),
				Abfragen.ErzeugeParameter("@PropLieferbarBis", element.prop_lieferbar_bis),
				Abfragen.ErzeugeParameter("@PropBestellbarVon", element.prop_bestellbar_von),
				Abfragen.ErzeugeParameter("@PropBestellbarBis", element.prop_bestellbar_bis),
				Abfragen.ErzeugeParameter("@PropAnfangsdatumVon", element.prop_anfangsdatum_von),
				Abfragen.ErzeugeParameter("@PropEndedatumBis", element.prop_endedatum_bis),
				Abfragen.ErzeugeParameter("@PropSaisonInfo", element.prop_saison_info),
				Abfragen.ErzeugeParameter("@PropSaisonParameter", element.prop_saison_parameter),
				Abfragen.ErzeugeParameter("@PropSaisonName", element.prop_saison_name),
				Abfragen.ErzeugeParameter("@PropSaisonJahr", element.prop_saison_jahr),
				Abfragen.ErzeugeParameter("@PropAnlagedatum", element.prop_anlagedatum),
				Abfragen.ErzeugeParameter("@PropEditor", element.prop_editor),
				Abfragen.ErzeugeParameter("@PropEditdat", element.prop_editdat),
				Abfragen.ErzeugeParameter("@PropEveinheit", element.prop_eveinheit),
				Abfragen.ErzeugeParameter("@PropVerpackungsart", element.prop_verpackungsart),
				Abfragen.ErzeugeParameter("@PropFakturiereinheit", element.prop_fakturiereinheit),
				Abfragen.ErzeugeParameter("@PropEkWaer", element.prop_ek_waer),
				Abfragen.ErzeugeParameter("@PropEkBrutto", element.prop_ek_brutto),
				Abfragen.ErzeugeParameter("@PropHerstEkBrutto", element.prop_herst_ek_brutto),
				Abfragen.ErzeugeParameter("@PropVkWaer", element.prop_vk_waer),
				Abfragen.ErzeugeParameter("@PropVkSoll", element.prop_vk_soll),
				Abfragen.ErzeugeParameter("@PropVkGrosshandel", element.prop_vk_grosshandel),
				Abfragen.ErzeugeParameter("@PropGrosshandelWaer", element.prop_grosshandel_waer),
				Abfragen.ErzeugeParameter("@PropMwstProz", element.prop_mwst_proz),
				Abfragen.ErzeugeParameter("@PropAktion", element.prop_aktion),
				Abfragen.ErzeugeParameter("@PropLiefWeite", element.prop_lief_weite),
				Abfragen.ErzeugeParameter("@PropSelviroArtnr", element.prop_selviro_artnr),
				Abfragen.ErzeugeParameter("@PropWgruSelviro", element.prop_wgru_selviro),
				Abfragen.ErzeugeParameter("@PropWgruSelviroBez", element.prop_wgru_selviro_bez),
				Abfragen.ErzeugeParameter("@PropSortimentskennzeichen", element.prop_sortimentskennzeichen),
				Abfragen.ErzeugeParameter("@PropKonditionsgruppe", element.prop_konditionsgruppe),
				Abfragen.ErzeugeParameter("@PropLaenge", element.prop_laenge),
				Abfragen.ErzeugeParameter("@PropBreite", element.prop_breite),
				Abfragen.ErzeugeParameter("@PropHoehe", element.prop_hoehe),
				Abfragen.ErzeugeParameter("@PropMasseinheitAbmessung", element.prop_masseinheit_abmessung),
				Abfragen.ErzeugeParameter("@PropNettogewicht", element.prop_nettogewicht),
				Abfragen.ErzeugeParameter("@PropBruttogewicht", element.prop_bruttogewicht),
				Abfragen.ErzeugeParameter("@PropMasseinheitGewicht", element.prop_masseinheit_gewicht),
				Abfragen.ErzeugeParameter("@PropHandhabung", element.prop_handhabung),
				Abfragen.ErzeugeParameter("@PropHandhabungText", element.prop_handhabung_text),
				Abfragen.ErzeugeParameter("@PropSortiert", element.prop_sortiert),
				Abfragen.ErzeugeParameter("@PropVertriebsstatus", element.prop_vertriebsstatus),
				Abfragen.ErzeugeParameter("@PropStatus", element.prop_status),
				Abfragen.ErzeugeParameter("@PropPrioGgStatus", element.prop_prio_gg_status),
				Abfragen.ErzeugeParameter("@PropHandlungsanforderung", element.prop_handlungsanforderung),
				Abfragen.ErzeugeParameter("@PropVerfuegbarkeitshinweis", element.prop_verfuegbarkeitshinweis),
				Abfragen.ErzeugeParameter("@PropKaeuferArtnr", element.prop_kaeufer_artnr),
				Abfragen.ErzeugeParameter("@PropZolltarifeinheit", element.prop_zolltarifeinheit),
				Abfragen.ErzeugeParameter("@PropSeriennr", element.prop_seriennr),
				Abfragen.ErzeugeParameter("@PropEanErsatzartiekl", element.prop_ean_ersatzartiekl),
				Abfragen.ErzeugeParameter("@PropAktionskennzeichen", element.prop_aktionskennzeichen),
				Abfragen.ErzeugeParameter("@PropVkAktion", element.prop_vk_aktion),
				Abfragen.ErzeugeParameter("@PropAktionspreisVon", element.prop_aktionspreis_von),
				Abfragen.ErzeugeParameter("@PropAktionspreisBis", element.prop_aktionspreis_bis),
				Abfragen.ErzeugeParameter("@PropGeschlecht", element.prop_geschlecht),
				Abfragen.ErzeugeParameter("@PropSonderposten", element.prop_sonderposten),
				Abfragen.ErzeugeParameter("@PropFlaechenartikel", element.prop_flaechenartikel),
				Abfragen.ErzeugeParameter("@PropKommission", element.prop_kommission),
				Abfragen.ErzeugeParameter("@PropEigenmarke", element.prop_eigenmarke),
				Abfragen.ErzeugeParameter("@PropPraesens", element.prop_praesens),
				Abfragen.ErzeugeParameter("@PropFunktion", element.prop_funktion),
				Abfragen.ErzeugeParameter("@PropPflegekennzeichen", element.prop_pflegekennzeichen),
				Abfragen.ErzeugeParameter("@PropDesign", element.prop_design),
				Abfragen.ErzeugeParameter("@PropPreisbasis", element.prop_preisbasis),
				Abfragen.ErzeugeParameter("@PropFlaeche", element.prop_flaeche),
				Abfragen.ErzeugeParameter("@PropVerantwortung", element.prop_verantwortung),
				Abfragen.ErzeugeParameter("@PropBildname2", element.prop_bildname2),
				Abfragen.ErzeugeParameter("@PropBildname3", element.prop_bildname3),
				Abfragen.ErzeugeParameter("@PropBildname4", element.prop_bildname4),
				Abfragen.ErzeugeParameter("@PropAttribut1", element.prop_attribut1),
				Abfragen.ErzeugeParameter("@PropAttribut1Bez", element.prop_attribut1_bez),
				Abfragen.ErzeugeParameter("@PropAttribut2", element.prop_attribut2),
				Abfragen.ErzeugeParameter("@PropAttribut2Bez", element.prop_attribut2_bez),
				Abfragen.ErzeugeParameter("@PropAttribut3", element.prop_attribut3),
				Abfragen.ErzeugeParameter("@PropAttribut3Bez", element.prop_attribut3_bez),
				Abfragen.ErzeugeParameter("@PropAttribut4", element.prop_attribut4),
				Abfragen.ErzeugeParameter("@PropAttribut4Bez", element.prop_attribut4_bez),
				Abfragen.ErzeugeParameter("@PropAttribut5", element.prop_attribut5),
				Abfragen.ErzeugeParameter("@PropAttribut5Bez", element.prop_attribut5_bez),
				Abfragen.ErzeugeParameter("@PropFruehesterLieftermin2", element.prop_fruehester_lieftermin2),
				Abfragen.ErzeugeParameter("@PropSpaetesterLiefertermin2", element.prop_spaetester_liefertermin2),
				Abfragen.ErzeugeParameter("@PropFruehesterLieftermin3", element.prop_fruehester_lieftermin3),
				Abfragen.ErzeugeParameter("@PropSpaetesterLiefertermin3", element.prop_spaetester_liefertermin3),
				Abfragen.ErzeugeParameter("@PropFruehesterLieftermin4", element.prop_fruehester_lieftermin4),
				Abfragen.ErzeugeParameter("@PropSpaetesterLiefertermin4", element.prop_spaetester_liefertermin4),
				Abfragen.ErzeugeParameter("@PropFruehesterLieftermin5", element.prop_fruehester_lieftermin5),
				Abfragen.ErzeugeParameter("@PropSpaetesterLiefertermin5", element.prop_spaetester_liefertermin5),
				Abfragen.ErzeugeParameter("@PropGeschaeftsmodellVariante", element.prop_geschaeftsmodell_variante),
				Abfragen.ErzeugeParameter("@PropHandelsmarkeCl", element.prop_handelsmarke_cl),
				Abfragen.ErzeugeParameter("@PropSaisonCl", element.prop_saison_cl),
				Abfragen.ErzeugeParameter("@PropGroesseCl", element.prop_groesse_cl),
				Abfragen.ErzeugeParameter("@PropGroesseGecleart", element.prop_groesse_gecleart),
				Abfragen.ErzeugeParameter("@PropGroesseErzeugt", element.prop_groesse_erzeugt),
			};
        }

        /// <summary>
        /// Supplies the three-part key that _SqlDelete expects; its names match those of the
        /// single-row select.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prop element)
        {
            return new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@PropMandant", element.prop_mandant),
				Abfragen.ErzeugeParameter("@PropKeyProk", element.prop_key_prok),
				Abfragen.ErzeugeParameter("@PropKeyProp", element.prop_key_prop),
			};
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of a new PropPruefung check of the
        /// element. This is the same shared field the clearing methods return, so a later call of
        /// either kind overwrites what the previous one left there.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Prop element)
        {
            AktuelleFehlermeldungen = new PropPruefung().Pruefe(element);
        }
    }
}
