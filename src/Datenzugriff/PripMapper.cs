/*
 * Reads and writes rows of the dbo.prip table as Prip objects, with each row identified by
 * mandant, prik key and prip key. The overrides give the DatenMapper<Prip> base its SQL texts, the
 * conversion from a data record to a Prip, the parameter arrays for saving and deleting, a key
 * check and a content check. The two public methods add a status update for several rows under one
 * prik key and a lookup of the highest prip key under a prik key. Both read SQL fields that are
 * null until the _Definiere hooks have set them, so those hooks must run before either method is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// Holds no row data itself: it only fills the SQL and mapping hooks that the
  /// DatenMapper&lt;Prip&gt; base expects, plus two extra statements that the base does not know
  /// about.
  /// </summary>
  public class PripMapper : DatenMapper<Prip>, IPripMapper
  {
    /// <summary>
    /// Template rather than finished SQL: it still contains the &lt;&lt;Liste&gt;&gt; marker, which
    /// SetzeStatus replaces with the actual prip keys on each call.
    /// </summary>
    private string _SqlUpdateStatus;
    /// <summary>
    /// Query that returns a single MAX column named prip_key_prip, so the result can be mapped like
    /// a Prip row and read back through that property.
    /// </summary>
    private string _SqlMaxPripKeyFuerEinenPrikKey;

    protected override void _DefiniereZusaetzlicheSqlStatements() {
      // The short list reads only the mandant column, so any object built from it carries no real
      // key or content values.
      _SqlSelectKurzliste = "SELECT prip_mandant FROM dbo.prip WHERE prip_mandant = @Mandant";

      // An IN list cannot be passed as one SQL parameter, so the key list is spliced into the text
      // while status, editor, edit date, mandant and prik key stay bound parameters. The rows must
      // share @KeyPrik, which limits one call to the prip rows of a single prik key.
      _SqlUpdateStatus = "UPDATE dbo.prip\r\n" +
                         "     SET prip_status = @Status,\r\n" +
                         "         prip_editor = @Editor,\r\n" +
                         "         prip_editdat = @Editdat\r\n" +
                         "   WHERE prip_mandant = @Mandant \r\n" +
                         "     AND prip_key_prik = @KeyPrik\r\n" +
                         "     AND prip_key_prip IN (<<Liste>>)";

      _SqlMaxPripKeyFuerEinenPrikKey =
        "SELECT MAX(prip_key_prip) AS prip_key_prip FROM prip WHERE prip_mandant = @Mandant AND prip_key_prik = @KeyPrik";
    }

    /// <summary>
    /// Precondition: artikelgroessen must hold at least one element, because the prik key is taken
    /// from index 0, and an empty list throws there before any SQL is built. Only the first
    /// element's prip_key_prik is used, so every element is expected to belong to that same prik
    /// key; a row with another prik key is not matched by the WHERE clause and stays unchanged.
    /// </summary>
    public void SetzeStatus(ServerParameter parameter, List<Prip> artikelgroessen, EdifactDateiStatus status) {
      // The enum is cast to int so the status column receives its numeric value. DateTime.Now
      // stamps the edit time in the server's local time.
      var parameterListe =
        new[] {Abfragen.ErzeugeParameter("@KeyPrik", artikelgroessen[0].prip_key_prik),
               Abfragen.ErzeugeParameter("@Status", (int) status),
               Abfragen.ErzeugeParameter("@Editor", parameter.Editor),
               Abfragen.ErzeugeParameter("@Editdat", DateTime.Now),
               Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant)
        };

      // Builds a comma list of all prip keys with a trailing comma. For keys 3, 7 and 12 it yields
      // "3,7,12,". Duplicate keys are kept as they are and are harmless inside IN.
      var pripKeyPrips = artikelgroessen.Aggregate(string.Empty, (current, p) => current + p.prip_key_prip + ",");
      //Letztes Komma entfernen
      pripKeyPrips = pripKeyPrips.Substring(0, pripKeyPrips.Length - 1);

      // string.Replace returns a new string, so the _SqlUpdateStatus template keeps its marker and
      // can be reused on later calls.
      var sql = _SqlUpdateStatus.Replace("<<Liste>>", pripKeyPrips);
      _FuehreSqlStatementAus(parameter, parameterListe, sql);
    }

    /// <summary>
    /// Returns the largest prip_key_prip stored for the caller's mandant under keyPrik, or 0 when
    /// the executed statement yields no objects. The keys are compared as stored, so 0 cannot be
    /// told apart from a stored key of 0.
    /// </summary>
    public int HoleMaxPripKeyFuerEinenPrikKey(ServerParameter serverparameter, int keyPrik) {
      var parameterListe =
        new[] {Abfragen.ErzeugeParameter("@KeyPrik", keyPrik),
               Abfragen.ErzeugeParameter("@Mandant", serverparameter.Mandant)
        };

      // The MAX query is run through the same executor as the mapped statements, so its single
      // result column comes back inside Prip objects built by ErzeugeDatenObjektAus rather than as
      // a plain scalar.
      var artikel = _FuehreSqlStatementAus(serverparameter, parameterListe, _SqlMaxPripKeyFuerEinenPrikKey);

      // Guards the First() call, which would throw on an empty sequence.
      if (artikel.Any()) {
        return artikel.First().prip_key_prip;
      }

      // Fallback when the execution returned nothing.
      return 0;
    }

    protected override void _DefiniereGenerierteSqlStatements() {
      // Filtered by mandant only, so it returns every prip row of that mandant across all prik
      // keys.
      _SqlSelectAlle = "SELECT * FROM dbo.prip WHERE prip_mandant = @Mandant";

      _SqlSelectEinen = "SELECT * FROM dbo.prip " +
                        "WHERE prip_mandant = @PripMandant " +
                        "  AND prip_key_prik = @PripKeyPrik " +
                        "  AND prip_key_prip = @PripKeyPrip";

      _SqlDelete = "DELETE FROM dbo.prip " +
                   "WHERE prip_mandant = @PripMandant " +
                   "  AND prip_key_prik = @PripKeyPrik " +
                   "  AND prip_key_prip = @PripKeyPrip";

      // Writes every non-key column and uses the three key columns only in WHERE, so a changed key
      // cannot be saved through this statement; it would match a different row or no row at all.
      // The creation date column is in the SET list as well, so whatever value the object holds
      // overwrites the stored one.
      _SqlUpdate = " UPDATE dbo.prip " +
                   "   SET prip_ean = @PripEan, " +
                   "       prip_gln_hersteller = @PripGlnHersteller, " +
                   "       prip_herst_artnr = @PripHerstArtnr, " +
                   "       prip_qs_id = @PripQsId, " +
                   "       prip_wgru_eas = @PripWgruEas, " +
                   "       prip_wgru_fedas = @PripWgruFedas, " +
                   "       prip_wgru_dtb = @PripWgruDtb, " +
                   "       prip_wgru_ble = @PripWgruBle, " +
                   "       prip_wgru_text = @PripWgruText, " +
                   "       prip_fedas_groesse = @PripFedasGroesse, " +
                   "       prip_fedas_gg = @PripFedasGg, " +
                   "       prip_lief_artnr = @PripLiefArtnr, " +
                   "       prip_lief_groesse = @PripLiefGroesse, " +
                   "       prip_eas_farbe = @PripEasFarbe, " +
                   "       prip_lief_farbe = @PripLiefFarbe, " +
                   "       prip_lief_farbe_bez = @PripLiefFarbeBez, " +
                   "       prip_material_id = @PripMaterialId, " +
                   "       prip_lief_gg = @PripLiefGg, " +
                   "       prip_lief_material = @PripLiefMaterial, " +
                   "       prip_artikelname = @PripArtikelname, " +
                   "       prip_beschreibung = @PripBeschreibung, " +
                   "       prip_marke = @PripMarke, " +
                   "       prip_bildname = @PripBildname, " +
                   "       prip_mindestbestellmenge = @PripMindestbestellmenge, " +
                   "       prip_bestelleinheit = @PripBestelleinheit, " +
                   "       prip_nos_aktiv = @PripNosAktiv, " +
                   "       prip_vpe1 = @PripVpe1, " +
                   "       prip_vpe2 = @PripVpe2, " +
                   "       prip_vpe3 = @PripVpe3, " +
                   "       prip_vpe4 = @PripVpe4, " +
                   "       prip_vpe5 = @PripVpe5, " +
                   "       prip_ursprungsland = @PripUrsprungsland, " +
                   "       prip_nachlieferung = @PripNachlieferung, " +
                   "       prip_lieferbar_von = @PripLieferbarVon, " +
                   "       prip_lieferbar_bis = @PripLieferbarBis, " +
                   "       prip_bestellbar_von = @PripBestellbarVon, " +
                   "       prip_bestellbar_bis = @PripBestellbarBis, " +
                   "       prip_saison_info = @PripSaisonInfo, " +
                   "       prip_saison_parameter = @PripSaisonParameter, " +
                   "       prip_saison_name = @PripSaisonName, " +
                   "       prip_saison_jahr = @PripSaisonJahr, " +
                   "       prip_eveinheit = @PripEveinheit, " +
                   "       prip_fakturiereinheit = @PripFakturiereinheit, " +
                   "       prip_displayartikel = @PripDisplayartikel, " +
                   "       prip_ek_waer = @PripEkWaer, " +
                   "       prip_ek_brutto = @PripEkBrutto, " +
                   "       prip_vk_waer = @PripVkWaer, " +
                   "       prip_vk_soll = @PripVkSoll, " +
                   "       prip_mwst_proz = @PripMwstProz, " +
                   "       prip_aktion = @PripAktion, " +
                   "       prip_anlagedatum = @PripAnlagedatum, " +
                   "       prip_editor = @PripEditor, " +
                   "       prip_editdat = @PripEditdat, " +
                   "       prip_lief_weite = @PripLiefWeite, " +
                   "       prip_selviro_artnr = @PripSelviroArtnr, " +
                   "       prip_wgru_selviro = @PripWgruSelviro, " +
                   "       prip_wgru_selviro_bez = @PripWgruSelviroBez, " +
                   "       prip_sortimentskennzeichen = @PripSortimentskennzeichen, " +
                   "       prip_Konditionsgruppe = @PripKonditionsgruppe, " +
                   "       prip_laenge = @PripLaenge, " +
                   "       prip_breite = @PripBreite, " +
                   "       prip_hoehe = @PripHoehe, " +
                   "       prip_nettogewicht = @PripNettogewicht, " +
                   "       prip_sortiert = @PripSortiert, " +
                   "       prip_vertriebsstatus = @PripVertriebsstatus, " +
                   "       prip_status = @PripStatus " +
                   " WHERE prip_mandant = @PripMandant " +
                   "   AND prip_key_prik = @PripKeyPrik " +
                   "   AND prip_key_prip = @PripKeyPrip";

      // Column list and VALUES list run in the same order, so a column added to one list has to go
      // into the other at the same position. Every @ name here must also appear in
      // _ErstelleParameterListeFuerSpeicherung.
      _SqlInsert = "INSERT dbo.prip (prip_mandant, prip_key_prik, prip_key_prip, prip_ean, " +
                   "  prip_gln_hersteller, prip_herst_artnr, prip_qs_id, " +
                   "  prip_wgru_eas, prip_wgru_fedas, prip_wgru_dtb, prip_wgru_ble, " +
                   "  prip_wgru_text, prip_fedas_groesse, prip_fedas_gg, prip_lief_artnr, " +
                   "  prip_lief_groesse, prip_eas_farbe, prip_lief_farbe, prip_lief_farbe_bez, " +
                   "  prip_material_id, prip_lief_gg, prip_lief_material, prip_artikelname, " +
                   "  prip_beschreibung, prip_marke, prip_bildname, prip_mindestbestellmenge, " +
                   "  prip_bestelleinheit, prip_nos_aktiv, prip_vpe1, prip_vpe2, " +
                   "  prip_vpe3, prip_vpe4, prip_vpe5, prip_ursprungsland, " +
                   "  prip_nachlieferung, prip_lieferbar_von, prip_lieferbar_bis, prip_bestellbar_von, " +
                   "  prip_bestellbar_bis, prip_saison_info, prip_saison_parameter, prip_saison_name, " +
                   "  prip_saison_jahr, prip_eveinheit, prip_fakturiereinheit, prip_displayartikel, prip_ek_waer, " +
                   "  prip_ek_brutto, prip_vk_waer, prip_vk_soll, prip_mwst_proz, " +
                   "  prip_aktion, prip_anlagedatum, prip_editor, prip_editdat, " +
                   "  prip_lief_weite, prip_selviro_artnr, prip_wgru_selviro, prip_wgru_selviro_bez, " +
                   "  prip_sortimentskennzeichen, prip_Konditionsgruppe, prip_laenge, prip_breite, " +
                   "  prip_hoehe, prip_nettogewicht, prip_sortiert, prip_vertriebsstatus, " +
                   "  prip_status) VALUES (@PripMandant, @PripKeyPrik, @PripKeyPrip, @PripEan, " +
                   "  @PripGlnHersteller, @PripHerstArtnr, @PripQsId, " +
                   "  @PripWgruEas, @PripWgruFedas, @PripWgruDtb, @PripWgruBle, " +
                   "  @PripWgruText, @PripFedasGroesse, @PripFedasGg, @PripLiefArtnr, " +
                   "  @PripLiefGroesse, @PripEasFarbe, @PripLiefFarbe, @PripLiefFarbeBez, " +
                   "  @PripMaterialId, @PripLiefGg, @PripLiefMaterial, @PripArtikelname, " +
                   "  @PripBeschreibung, @PripMarke, @PripBildname, @PripMindestbestellmenge, " +
                   "  @PripBestelleinheit, @PripNosAktiv, @PripVpe1, @PripVpe2, " +
                   "  @PripVpe3, @PripVpe4, @PripVpe5, @PripUrsprungsland, " +
                   "  @PripNachlieferung, @PripLieferbarVon, @PripLieferbarBis, @PripBestellbarVon, " +
                   "  @PripBestellbarBis, @PripSaisonInfo, @PripSaisonParameter, @PripSaisonName, " +
                   "  @PripSaisonJahr, @PripEveinheit, @PripFakturiereinheit, @PripDisplayartikel, @PripEkWaer, " +
                   "  @PripEkBrutto, @PripVkWaer, @PripVkSoll, @PripMwstProz, " +
                   "  @PripAktion, @PripAnlagedatum, @PripEditor, @PripEditdat, " +
                   "  @PripLiefWeite, @PripSelviroArtnr, @PripWgruSelviro, @PripWgruSelviroBez, " +
                   "  @PripSortimentskennzeichen, @PripKonditionsgruppe, @PripLaenge, @PripBreite, " +
                   "  @PripHoehe, @PripNettogewicht, @PripSortiert, @PripVertriebsstatus, " +
                   "  @PripStatus)";

      // Removes all prip rows of one mandant at once, with no prik key or prip key restriction.
      _SqlDeleteFuerFilter = "DELETE FROM dbo.prip WHERE prip_mandant = @Mandant";
    }

    /// <summary>
    /// Checks only the mandant part of the key, and the prik and prip keys are not examined.
    /// Because prip_mandant is a byte it cannot be negative, so the test fails only for 0, which
    /// throws an ArgumentException without a message.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Prip element) {
      if (element.prip_mandant <= 0) {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// Converts one record into a Prip by column name, so every name here must match a column
    /// returned by the executed SELECT. The generic argument sets the CLR type each value is
    /// converted to and has to agree with the type of the matching Prip property.
    /// </summary>
    public override Prip ErzeugeDatenObjektAus(IDataRecord datensatz) {
      var element = new Prip();

      // Read as a byte, which fits the mandant range of 0 to 255 and matches the check in
      // _PruefeSchluesselFelder.
      element.prip_mandant = _ErmittleWert<byte>(datensatz, "prip_mandant");
      element.prip_key_prik = _ErmittleWert<int>(datensatz, "prip_key_prik");
      element.prip_key_prip = _ErmittleWert<int>(datensatz, "prip_key_prip");
      element.prip_ean = _ErmittleWert<string>(datensatz, "prip_ean");
      element.prip_gln_hersteller = _ErmittleWert<string>(datensatz, "prip_gln_hersteller");
      element.prip_herst_artnr = _ErmittleWert<string>(datensatz, "prip_herst_artnr");
      element.prip_qs_id = _ErmittleWert<string>(datensatz, "prip_qs_id");
      element.prip_wgru_eas = _ErmittleWert<string>(datensatz, "prip_wgru_eas");
      element.prip_wgru_fedas = _ErmittleWert<string>(datensatz, "prip_wgru_fedas");
      element.prip_wgru_dtb = _ErmittleWert<string>(datensatz, "prip_wgru_dtb");
      element.prip_wgru_ble = _ErmittleWert<string>(datensatz, "prip_wgru_ble");
      element.prip_wgru_text = _ErmittleWert<string>(datensatz, "prip_wgru_text");
      element.prip_fedas_groesse = _ErmittleWert<string>(datensatz, "prip_fedas_groesse");
      element.prip_fedas_gg = _ErmittleWert<string>(datensatz, "prip_fedas_gg");
      element.prip_lief_artnr = _ErmittleWert<string>(datensatz, "prip_lief_artnr");
      element.prip_lief_groesse = _ErmittleWert<string>(datensatz, "prip_lief_groesse");
      element.prip_eas_farbe = _ErmittleWert<string>(datensatz, "prip_eas_farbe");
      element.prip_lief_farbe = _ErmittleWert<string>(datensatz, "prip_lief_farbe");
      element.prip_lief_farbe_bez = _ErmittleWert<string>(datensatz, "prip_lief_farbe_bez");
      element.prip_material_id = _ErmittleWert<string>(datensatz, "prip_material_id");
      element.prip_lief_gg = _ErmittleWert<string>(datensatz, "prip_lief_gg");
      element.prip_lief_material = _ErmittleWert<string>(datensatz, "prip_lief_material");
      element.prip_artikelname = _ErmittleWert<string>(datensatz, "prip_artikelname");
      element.prip_beschreibung = _ErmittleWert<string>(datensatz, "prip_beschreibung");
      element.prip_marke = _ErmittleWert<string>(datensatz, "prip_marke");
      element.prip_bildname = _ErmittleWert<string>(datensatz, "prip_bildname");
      element.prip_mindestbestellmenge = _ErmittleWert<decimal>(datensatz, "prip_mindestbestellmenge");
      element.prip_bestelleinheit = _ErmittleWert<bool>(datensatz, "prip_bestelleinheit");
      element.prip_nos_aktiv = _ErmittleWert<bool>(datensatz, "prip_nos_aktiv");
      element.prip_vpe1 = _ErmittleWert<decimal>(datensatz, "prip_vpe1");
      element.prip_vpe2 = _ErmittleWert<decimal>(datensatz, "prip_vpe2");
      element.prip_vpe3 = _ErmittleWert<decimal>(datensatz, "prip_vpe3");
      element.prip_vpe4 = _ErmittleWert<decimal>(datensatz, "prip_vpe4");
      element.prip_vpe5 = _ErmittleWert<decimal>(datensatz, "prip_vpe5");
      element.prip_ursprungsland = _ErmittleWert<string>(datensatz, "prip_ursprungsland");
      element.prip_nachlieferung = _ErmittleWert<bool>(datensatz, "prip_nachlieferung");
      // The four date-window columns are read as DateTime?, so a missing date can be held, unlike
      // the creation and edit dates read as plain DateTime further down.
      element.prip_lieferbar_von = _ErmittleWert<DateTime?>(datensatz, "prip_lieferbar_von");
      element.prip_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz, "prip_lieferbar_bis");
      element.prip_bestellbar_von = _ErmittleWert<DateTime?>(datensatz, "prip_bestellbar_von");
      element.prip_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz, "prip_bestellbar_bis");
      element.prip_saison_info = _ErmittleWert<string>(datensatz, "prip_saison_info");
      element.prip_saison_parameter = _ErmittleWert<string>(datensatz, "prip_saison_parameter");
      element.prip_saison_name = _ErmittleWert<string>(datensatz, "prip_saison_name");
      element.prip_saison_jahr = _ErmittleWert<short?>(datensatz, "prip_saison_jahr");
      element.prip_eveinheit = _ErmittleWert<string>(datensatz, "prip_eveinheit");
      element.prip_fakturiereinheit = _ErmittleWert<bool>(datensatz, "prip_fakturiereinheit");
      element.prip_displayartikel = _ErmittleWert<bool>(datensatz, "prip_displayartikel");
      element.prip_ek_waer = _ErmittleWert<string>(datensatz, "prip_ek_waer");
      element.prip_ek_brutto = _ErmittleWert<decimal?>(datensatz, "prip_ek_brutto");
      element.prip_vk_waer = _ErmittleWert<string>(datensatz, "prip_vk_waer");
      element.prip_vk_soll = _ErmittleWert<decimal?>(datensatz, "prip_vk_soll");
      element.prip_mwst_proz = _ErmittleWert<decimal?>(datensatz, "prip_mwst_proz");
      element.prip_aktion = _ErmittleWert<string>(datensatz, "prip_aktion");
      element.prip_anlagedatum = _ErmittleWert<DateTime>(datensatz, "prip_anlagedatum");
      element.prip_editor = _ErmittleWert<short>(datensatz, "prip_editor");
      element.prip_editdat = _ErmittleWert<DateTime>(datensatz, "prip_editdat");
      element.prip_lief_weite = _ErmittleWert<string>(datensatz, "prip_lief_weite");
      element.prip_selviro_artnr = _ErmittleWert<string>(datensatz, "prip_selviro_artnr");
      element.prip_wgru_selviro = _ErmittleWert<string>(datensatz, "prip_wgru_selviro");
      element.prip_wgru_selviro_bez = _ErmittleWert<string>(datensatz, "prip_wgru_selviro_bez");
      element.prip_sortimentskennzeichen = _ErmittleWert<string>(datensatz, "prip_sortimentskennzeichen");
      // The column name keeps its capital K, while the property uses lower case. This differs from
      // the pattern of the other mappings and has to be kept when either one is renamed.
      element.prip_konditionsgruppe = _ErmittleWert<string>(datensatz, "prip_Konditionsgruppe");
      element.prip_laenge = _ErmittleWert<decimal?>(datensatz, "prip_laenge");
      element.prip_breite = _ErmittleWert<decimal?>(datensatz, "prip_breite");
      element.prip_hoehe = _ErmittleWert<decimal?>(datensatz, "prip_hoehe");
      element.prip_nettogewicht = _ErmittleWert<decimal?>(datensatz, "prip_nettogewicht");
      element.prip_sortiert = _ErmittleWert<byte?>(datensatz, "prip_sortiert");
      element.prip_vertriebsstatus = _ErmittleWert<string>(datensatz, "prip_vertriebsstatus");
      // The stored row status is read as a signed byte. It is separate from the in-memory Status
      // set on the next line.
      element.prip_status = _ErmittleWert<sbyte>(datensatz, "prip_status");
      // Marks a freshly loaded object as unchanged, so it starts without pending changes until its
      // properties are edited.
      element.Status = ElementStatus.Unbearbeitet;

      return element;
    }

		/// <summary>
		/// Its @ names cover every placeholder of both _SqlInsert and _SqlUpdate, including the
		/// three key parameters used in the update's WHERE clause, so one array serves either
		/// statement. Each parameter must carry the property that belongs to its column, because a
		/// swapped pair of values would be written to the wrong columns without raising an error.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung( Prip element) {
			return
				new []
				{
					Abfragen.ErzeugeParameter("@PripMandant", element.prip_mandant),
					Abfragen.ErzeugeParameter("@PripKeyPrik", element.prip_key_prik),
					Abfragen.ErzeugeParameter("@PripKeyPrip", element.prip_key_prip),
					Abfragen.ErzeugeParameter("@PripEan", element.prip_ean),
					Abfragen.ErzeugeParameter("@PripGlnHersteller", element.prip_gln_hersteller),
					Abfragen.ErzeugeParameter("@PripHerstArtnr", element.prip_herst_artnr),
					Abfragen.ErzeugeParameter("@PripQsId", element.prip_qs_id),
					Abfragen.ErzeugeParameter("@PripWgruEas", element.prip_wgru_eas),
					Abfragen.ErzeugeParameter("@PripWgruFedas", element.prip_wgru_fedas),
					Abfragen.ErzeugeParameter("@PripWgruDtb", element.prip_wgru_dtb),
					Abfragen.ErzeugeParameter("@PripWgruBle", element.prip_wgru_ble),
					Abfragen.ErzeugeParameter("@PripWgruText", element.prip_wgru_text),
					Abfragen.ErzeugeParameter("@PripFedasGroesse", element.prip_fedas_groesse),
					Abfragen.ErzeugeParameter("@PripFedasGg", element.prip_fedas_gg),
					Abfragen.ErzeugeParameter("@PripLiefArtnr", element.prip_lief_artnr),
					Abfragen.ErzeugeParameter("@PripLiefGroesse", element.prip_lief_groesse),
					Abfragen.ErzeugeParameter("@PripEasFarbe", element.prip_eas_farbe),
					Abfragen.ErzeugeParameter("@PripLiefFarbe", element.prip_lief_farbe),
					Abfragen.ErzeugeParameter("@PripLiefFarbeBez", element.prip_lief_farbe_bez),
					Abfragen.ErzeugeParameter("@PripMaterialId", element.prip_material_id),
					Abfragen.ErzeugeParameter("@PripLiefGg", element.prip_lief_gg),
					Abfragen.ErzeugeParameter("@PripLiefMaterial", element.prip_lief_material),
					Abfragen.ErzeugeParameter("@PripArtikelname", element.prip_artikelname),
					Abfragen.ErzeugeParameter("@PripBeschreibung", element.prip_beschreibung),
					Abfragen.ErzeugeParameter("@PripMarke", element.prip_marke),
					Abfragen.ErzeugeParameter("@PripBildname", element.prip_bildname),
					Abfragen.ErzeugeParameter("@PripMindestbestellmenge", element.prip_mindestbestellmenge),
					Abfragen.ErzeugeParameter("@PripBestelleinheit", element.prip_bestelleinheit),
					Abfragen.ErzeugeParameter("@PripNosAktiv", element.prip_nos_aktiv),
					Abfragen.ErzeugeParameter("@PripVpe1", element.prip_vpe1),
					Abfragen.ErzeugeParameter("@PripVpe2", element.prip_vpe2),
					Abfragen.ErzeugeParameter("@PripVpe3", element.prip_vpe3),
					Abfragen.ErzeugeParameter("@PripVpe4", element.prip_vpe4),
					Abfragen.ErzeugeParameter("@PripVpe5", element.prip_vpe5),
					Abfragen.ErzeugeParameter("@PripUrsprungsland", element.prip_ursprungsland),
					Abfragen.ErzeugeParameter("@PripNachlieferung", element.prip_nachlieferung),
					Abfragen.ErzeugeParameter("@PripLieferbarVon", element.prip_lieferbar_von),
					Abfragen.ErzeugeParameter("@PripLieferbarBis", element.prip_lieferbar_bis),
					Abfragen.ErzeugeParameter("@PripBestellbarVon", element.prip_bestellbar_von),
					Abfragen.ErzeugeParameter("@PripBestellbarBis", element.prip_bestellbar_bis),
					Abfragen.ErzeugeParameter("@PripSaisonInfo", element.prip_saison_info),
					Abfragen.ErzeugeParameter("@PripSaisonParameter", element.prip_saison_parameter),
					Abfragen.ErzeugeParameter("@PripSaisonName", element.prip_saison_name),
					Abfragen.ErzeugeParameter("@PripSaisonJahr", element.prip_saison_jahr),
					Abfragen.ErzeugeParameter("@PripEveinheit", element.prip_eveinheit),
					Abfragen.ErzeugeParameter("@PripFakturiereinheit", element.prip_fakturiereinheit),
					Abfragen.ErzeugeParameter("@PripDisplayartikel", element.prip_displayartikel),
					Abfragen.ErzeugeParameter("@PripEkWaer", element.prip_ek_waer),
					Abfragen.ErzeugeParameter("@PripEkBrutto", element.prip_ek_brutto),
					Abfragen.ErzeugeParameter("@PripVkWaer", element.prip_vk_waer),
					Abfragen.ErzeugeParameter("@PripVkSoll", element.prip_vk_soll),
					Abfragen.ErzeugeParameter("@PripMwstProz", element.prip_mwst_proz),
					Abfragen.ErzeugeParameter("@PripAktion", element.prip_aktion),
					Abfragen.ErzeugeParameter("@PripAnlagedatum", element.prip_anlagedatum),
					Abfragen.ErzeugeParameter("@PripEditor", element.prip_editor),
					Abfragen.ErzeugeParameter("@PripEditdat", element.prip_editdat),
					Abfragen.ErzeugeParameter("@PripLiefWeite", element.prip_lief_weite),
					Abfragen.ErzeugeParameter("@PripSelviroArtnr", element.prip_selviro_artnr),
					Abfragen.ErzeugeParameter("@PripWgruSelviro", element.prip_wgru_selviro),
					Abfragen.ErzeugeParameter("@PripWgruSelviroBez", element.prip_wgru_selviro_bez),
					Abfragen.ErzeugeParameter("@PripSortimentskennzeichen", element.prip_sortimentskennzeichen),
					Abfragen.ErzeugeParameter("@PripKonditionsgruppe", element.prip_konditionsgruppe),
					Abfragen.ErzeugeParameter("@PripLaenge", element.prip_laenge),
					Abfragen.ErzeugeParameter("@PripBreite", element.prip_breite),
					Abfragen.ErzeugeParameter("@PripHoehe", element.prip_hoehe),
					Abfragen.ErzeugeParameter("@PripNettogewicht", element.prip_nettogewicht),
					Abfragen.ErzeugeParameter("@PripSortiert", element.prip_sortiert),
					Abfragen.ErzeugeParameter("@PripVertriebsstatus", element.prip_vertriebsstatus),
					Abfragen.ErzeugeParameter("@PripStatus", element.prip_status),
				};
		}

		/// <summary>
		/// Supplies only the three key parameters, which are exactly the placeholders of _SqlDelete
		/// and also of _SqlSelectEinen.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung( Prip element) {
			return
				new []
				{
					Abfragen.ErzeugeParameter("@PripMandant", element.prip_mandant),
					Abfragen.ErzeugeParameter("@PripKeyPrik", element.prip_key_prik),
					Abfragen.ErzeugeParameter("@PripKeyPrip", element.prip_key_prip),
				};
		}

		/// <summary>
		/// Replaces AktuelleFehlermeldungen with the result of a new PripPruefung run on this
		/// element, so messages from an earlier element do not carry over to this one.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer( Prip element) {
            AktuelleFehlermeldungen = new PripPruefung().Pruefe(element);
		}
	}
}
