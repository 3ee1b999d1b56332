/*
 * Maps rows of the dbo.wart table to Wart objects and back on top of the generic DatenMapper base.
 * The two statement hooks fill the base's SQL fields, and three extra statements are added. One
 * selects a picture-name list through the wkat, waka and wart joins. One raises an article's
 * access counter, and one finds articles by EAN through wagr. ErzeugeDatenObjektAus builds objects
 * from records, and _AktualisiereDatenobjektAus adds the wkat_format column that only the
 * picture-name query returns. Speichere and SpeichereListe stamp wart_editdat on new or changed
 * elements before handing them to the base save, and they keep the element's status unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    //======================================================================
    /// <remarks>
    /// Codegenerator
    /// Datei: "WartMapper.cs"
    /// Datum: 24.07.2019 01:35:14
    /// </remarks>
    //======================================================================
    public class WartMapper:DatenMapper<Wart>, IWartMapper
    {
        // spezielle SQL Abfragen
        private string _SqlSelectBildnamenListe;
        /// <summary>
        /// Holds the statement used by AktualisiereZugriffsdaten. It computes the new counter value
        /// inside the database, so no read of the current count is needed beforehand.
        /// </summary>
        private string _SqlAktualisiereLetztenZugriff;
        /// <summary>
        /// Holds a template, not a runnable statement. HoleAlleFuerEans replaces the
        /// &lt;&lt;ListeEans&gt;&gt; marker with generated parameter names on each call, and the
        /// field itself is left unchanged.
        /// </summary>
        private string _SqlHoleAlleAnhandEans;


        //------------------------------------------------------------------
        // statische Konstruktoren
        //------------------------------------------------------------------
        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
			// zum Holen einer Kurzliste
            this._SqlSelectKurzliste = @"SELECT * FROM dbo.wart ";

            // Textbausteine für spezielle SQL Abfragen
            this._SqlSelectBildnamenListe = @"
SELECT distinct wart.wart_key_wart, wart.wart_gln, wart.wart_bildname, wart.wart_ftp_bildverzeichnis, wkat_format FROM dbo.wkat
    INNER JOIN dbo.waka ON waka_key_wkat = wkat_key_wkat
    INNER JOIN dbo.wart ON wart_key_wart = waka_key_wart
";

            // NOW() takes the time from the database server. wart_editdat, set in _SetzeEditdat,
            // takes it from DateTime.Now on the machine running this code, so the two timestamps
            // can come from different clocks.
            this._SqlAktualisiereLetztenZugriff = @"
UPDATE dbo.wart SET wart_abrufzaehler = wart_abrufzaehler + 1, wart_letztes_abrufdatum = NOW()
WHERE wart_key_wart = @WartKeyWart
";

            // DISTINCT is needed because one article can have several wagr rows. For example, if
            // EANs 4001 and 4002 both belong to article 5, the join yields two rows for it, and
            // DISTINCT reduces them to one.
            this._SqlHoleAlleAnhandEans = @"
SELECT DISTINCT wart.*
FROM dbo.wart
INNER JOIN dbo.wagr ON wagr_key_wart = wart_key_wart
WHERE wagr_ean IN (<<ListeEans>>)";
        }


        /// <summary>
        /// Konstruktor zur Klasse, spezifiziert die SQL-Anweisungen, welche für den jeweiligen Vorgang auszuführen sind
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
			// zum Holen aller Datensätze ohne filter
            this._SqlSelectAlle = @"SELECT * FROM dbo.wart ";

			// zum Holen eines einzelnen Datensatzes
			this._SqlSelectEinen = @"SELECT * FROM dbo.wart WHERE wart_key_wart = @WartKeyWart";

			// zum Löschen eines Datensatzes
			this._SqlDelete = @"DELETE FROM dbo.wart WHERE wart_key_wart = @WartKeyWart";

			// zum Ändern eines Datensatzes
			this._SqlUpdate = @" UPDATE dbo.wart
    SET wart_gln = @WartGln,
        wart_artnr = @WartArtnr,
        wart_ausfuehrung = @WartAusfuehrung,
        wart_modell = @WartModell,
        wart_wgru_eas = @WartWgruEas,
        wart_wgru_fedas = @WartWgruFedas,
        wart_eas_farbe = @WartEasFarbe,
        wart_farbe = @WartFarbe,
        wart_material = @WartMaterial,
        wart_gg = @WartGg,
        wart_gg_fedas = @WartGgFedas,
        wart_marke = @WartMarke,
        wart_land = @WartLand,
        wart_bildname = @WartBildname,
        wart_ftp_bildverzeichnis = @WartFtpBildverzeichnis,
        wart_weite = @WartWeite,
        wart_manueller_artikel = @WartManuellerArtikel,
        wart_selviro_artnr = @WartSelviroArtnr,
        wart_wgru_selviro = @WartWgruSelviro,
        wart_wgru_selviro_bez = @WartWgruSelviroBez,
        wart_sortimentskennzeichen = @WartSortimentskennzeichen,
        wart_editdat_sortimentskennzeichen = @WartEditdatSortimentskennzeichen,
        wart_Konditionsgruppe = @WartKonditionsgruppe,
        wart_laenge = @WartLaenge,
        wart_breite = @WartBreite,
        wart_hoehe = @WartHoehe,
        wart_nettogewicht = @WartNettogewicht,
        wart_sortiert = @WartSortiert,
        wart_vertriebsstatus = @WartVertriebsstatus,
        wart_abrufzaehler = @WartAbrufzaehler,
        wart_letztes_abrufdatum = @WartLetztesAbrufdatum,
        wart_editdat = @WartEditdat
WHERE wart_key_wart = @WartKeyWart";
            
			// zum Einfügen neuer Datensätze
			this._SqlInsert = @"INSERT dbo.wart (wart_key_wart, wart_gln, wart_artnr, wart_ausfuehrung, 
  wart_modell, wart_wgru_eas, wart_wgru_fedas, wart_eas_farbe, 
  wart_farbe, wart_material, wart_gg, wart_gg_fedas, 
  wart_marke, wart_land, wart_bildname, wart_ftp_bildverzeichnis, 
  wart_weite, wart_manueller_artikel, wart_selviro_artnr, wart_wgru_selviro, 
  wart_wgru_selviro_bez, wart_sortimentskennzeichen, wart_editdat_sortimentskennzeichen, 
  wart_Konditionsgruppe, wart_laenge, wart_breite, wart_hoehe, wart_nettogewicht, wart_sortiert, 
  wart_vertriebsstatus, wart_abrufzaehler, wart_letztes_abrufdatum, wart_editdat) VALUES (@WartKeyWart, @WartGln, @WartArtnr, @WartAusfuehrung, 
  @WartModell, @WartWgruEas, @WartWgruFedas, @WartEasFarbe, 
  @WartFarbe, @WartMaterial, @WartGg, @WartGgFedas, 
  @WartMarke, @WartLand, @WartBildname, @WartFtpBildverzeichnis, 
  @WartWeite, @WartManuellerArtikel, @WartSelviroArtnr, @WartWgruSelviro, 
  @WartWgruSelviroBez, @WartSortimentskennzeichen, @WartEditdatSortimentskennzeichen, 
  @WartKonditionsgruppe, @WartLaenge, @WartBreite, @WartHoehe, @WartNettogewicht, @WartSortiert, 
  @WartVertriebsstatus, @WartAbrufzaehler, @WartLetztesAbrufdatum, @WartEditdat)";

			// zum Löschen anhand eines Filter
			this._SqlDeleteFuerFilter = @"DELETE FROM dbo.wart ";
        }


        //------------------------------------------------------------------
        // Baumethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert verschiedene Datenobjekte anhand der abweichenden Abfrage beim "HoleBildnamenListe"-Aufruf
        /// </summary>
        /// <param name="datensatz">Enthält die neuen Werte</param>
        /// <param name="element">Enthält die alten Werte</param>
        /// <returns>Datenobjekt mit enthaltenen neuen Werten</returns>
        protected override Wart _AktualisiereDatenobjektAus(IDataRecord datensatz, Wart element)
        {
            // Only the picture-name query selects wkat_format. Its value goes into WkatErsteller,
            // and every other value already on the element stays as it was.
            element.WkatErsteller = this._ErmittleWert<System.String>(datensatz, "wkat_format");

            // Returns the same instance it received, changed in place, not a copy.
            return element;
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Holt alle Bildnamen Datensätze anhand eines Filtersatzes
        /// </summary>
        /// <param name="parameter">Kommunikationsdaten</param>
        /// <param name="filterkriterien">Kriterien zur Suche der Elemente</param>
        /// <returns>Elemente anhand des Filtersatzes</returns>
        public IList<Wart> HoleBildnamenListe(
                ServerParameter parameter,
                IList<Filterkriterium> filterkriterien)
        {
            // Passes the joined picture-name statement to the base filter method as the statement
            // to filter, in place of _SqlSelectAlle. The result therefore carries only the wart
            // columns selected there, plus wkat_format.
            return _HoleAlleFuerFilter(
                    parameter,
                    filterkriterien,
                    this._SqlSelectBildnamenListe);
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert die Zeilen Abrufzaehler und Letztes_Abrufdatum anhand dem übergebenen Parameter
        /// </summary>
        /// <param name="serverParameter">Kommunikationsdaten</param>
        /// <param name="keyWart">Schlüssel des Artikels</param>
        public void AktualisiereZugriffsdaten(
                ServerParameter serverParameter,
                int keyWart)
        {
            // The server parameter is checked first, before the error collection is reset and
            // anything is sent to the database.
            this._PruefeServerParameter(serverParameter);
            // Replaces any messages left from an earlier call on this mapper. This method adds no
            // entries of its own, because no WartPruefung runs for a counter update.
            AktuelleFehlermeldungen = new FehlerObjekt();
            // Only the key is passed. The increment and the NOW() date are computed in the SQL. If
            // no row has this key, the UPDATE simply changes nothing.
            IDataParameter[] parameter =
            {
                 Abfragen.ErzeugeParameter("@WartKeyWart", keyWart),
            };
            // Runs through Abfragen directly rather than through _FuehreSqlStatementAus, so no
            // Wart objects are built and nothing is returned to the caller.
            Abfragen.FuehreStatementAus(
                serverParameter,
                _SqlAktualisiereLetztenZugriff,
                parameter);
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Holt alle Wart-Datensätze, welche zu den übergebenen Ean-Codes vorhanden sind
        /// </summary>
        /// <param name="serverParameter">Kommunikationsdaten</param>
        /// <param name="eansString">Eans als Stringliste separiert durch Beistrich</param>
        /// <returns>Alle Datensätze</returns>
        public IList<Wart> HoleAlleFuerEans(ServerParameter serverParameter, string eansString)
        {
            // Collects one parameter per usable EAN. Its running count also numbers the
            // placeholder names.
            List<IDataParameter> parameter = new List<IDataParameter>();
            // Keeps the generated names in the same order as the parameters, to be joined into the
            // IN list later.
            List<string> platzhalter = new List<string>();
            // A null input is treated as an empty string. Split then yields one empty entry, which
            // the length check skips, so no parameters are created.
            foreach(string ean in (eansString ?? string.Empty).Split(','))
            {
                // Strips spaces, then single quotes, then spaces again, so both quoted and
                // unquoted lists work. For example, " '4001' " becomes "4001", and "''" becomes an
                // empty string.
                string wert = ean.Trim().Trim('\'').Trim();
                // Empty entries come from doubled commas, a trailing comma or quote-only items
                // such as "''". They would otherwise turn into parameters that match an empty EAN.
                if(wert.Length == 0)
                {
                    // Skipping here does not leave a gap in the numbering, because the name below
                    // is taken from parameter.Count.
                    continue;
                }
                // The names are numbered by how many parameters exist so far. For the input
                // "4001,,4002" this gives @Ean0 and @Ean1, not @Ean0 and @Ean2.
                string name = "@Ean" + parameter.Count;
                // The placeholder is added at the same index as its parameter, so each name in the
                // IN list has a matching value.
                platzhalter.Add(name);
                // The EAN text travels only as a parameter value. Only the generated names are
                // written into the SQL text.
                parameter.Add(Abfragen.ErzeugeParameter(name, wert));
            }

            // With two EANs, the WHERE clause becomes "wagr_ean IN (@Ean0, @Ean1)". With none, it
            // becomes "IN (NULL)", which under SQL comparison rules matches no row, so an empty
            // list comes back instead of a syntax error from "IN ()".
            string statement = this._SqlHoleAlleAnhandEans.Replace(
                "<<ListeEans>>",
                platzhalter.Count > 0 ? string.Join(", ", platzhalter) : "NULL");

            // The parameter array and the finished statement go to the base method, which returns
            // the matching Wart objects.
            return this._FuehreSqlStatementAus(serverParameter, parameter.ToArray(), statement);
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert das Editdat-Feld und regeneriert anschliessend den Status anhand des Parameters
        /// </summary>
        /// <param name="serverParameter">Kommunikationsdaten</param>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        //+++ Verändern erlaubt
        public override void Speichere(ServerParameter serverParameter, Wart element)
        {
            // The stamp is set before the base save runs. This way the new wart_editdat is already
            // on the element when the base save writes it.
            this._SetzeEditdat(element);
            // The base save does the actual database write for the stamped element.
            base.Speichere(serverParameter, element);
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Ändert bestehende Datensätze bzw. fügt neue Datensätze hinzu
        /// </summary>
        /// <param name="serverParameter">Kommunikationsdaten</param>
        /// <param name="elemente">Zu speichernde Datenobjekte</param>
        public override void SpeichereListe(
                ServerParameter serverParameter,
                IList<Wart> elemente)
        {
            // A null list skips the stamping loop. It is still passed on, so the base method
            // decides how null is handled.
            if(elemente != null)
            {
                // Every element in the list is stamped before any of them is saved.
                foreach(Wart element in elemente)
                {
                    // Each element is stamped on its own, but _SetzeEditdat only acts on new or
                    // changed ones.
                    this._SetzeEditdat(element);
                }
            }
            base.SpeichereListe(serverParameter, elemente);
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Aktualisiert das Editdat-Feld
        /// </summary>
        /// <param name="element">Zu analysierendes Element</param>
        private void _SetzeEditdat(Wart element)
        {
            // Only elements marked Neu or Verändert get a new edit date. An element still in the
            // Geladen state set by ErzeugeDatenObjektAus keeps its stored wart_editdat.
            if(element.Status != ElementStatus.Neu && element.Status != ElementStatus.Verändert)
            {
                // Leaves the element untouched, including its status.
                return;
            }

            // The status is captured before the field is assigned. Whatever the wart_editdat
            // setter does to Status, the value written back below decides the final state.
            ElementStatus statusDavor = element.Status;
            // DateTime.Now gives the local time of the machine running this mapper.
            element.wart_editdat = DateTime.Now;
            // Writing the captured status back keeps a Neu element as Neu, so the stamp itself
            // cannot turn it into Verändert.
            element.Status = statusDavor;
        }


        //------------------------------------------------------------------
        // Fabrikmethoden
        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenreader einen neues Datenobjekt
        /// </summary>
        /// <param name="Datensatz">Datensatz aus der DB</param>
        /// <returns>Neues "Wart" Datenobjekt</returns>
        //+++ Verändern erlaubt, entfernen Sie diese Zeile aber, sonst wird bei einer Neugenerierung der Code überschrieben
        public override Wart ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // A new object is created for every record, and each column is read into it by name
            // with _ErmittleWert.
            Wart Datenobjekt = new Wart();

            // The key is read as a non-nullable Int32, unlike the optional dates and measures
            // further down.
            Datenobjekt.wart_key_wart = _ErmittleWert<System.Int32>(datensatz, "wart_key_wart");
            Datenobjekt.wart_gln = _ErmittleWert<System.String>(datensatz, "wart_gln");
            Datenobjekt.wart_artnr = _ErmittleWert<System.String>(datensatz, "wart_artnr");
            Datenobjekt.wart_ausfuehrung = _ErmittleWert<System.String>(datensatz, "wart_ausfuehrung");
            Datenobjekt.wart_modell = _ErmittleWert<System.String>(datensatz, "wart_modell");
            Datenobjekt.wart_wgru_eas = _ErmittleWert<System.String>(datensatz, "wart_wgru_eas");
            Datenobjekt.wart_wgru_fedas = _ErmittleWert<System.String>(datensatz, "wart_wgru_fedas");
            Datenobjekt.wart_eas_farbe = _ErmittleWert<System.String>(datensatz, "wart_eas_farbe");
            Datenobjekt.wart_farbe = _ErmittleWert<System.String>(datensatz, "wart_farbe");
            Datenobjekt.wart_material = _ErmittleWert<System.String>(datensatz, "wart_material");
            Datenobjekt.wart_gg = _ErmittleWert<System.String>(datensatz, "wart_gg");
            Datenobjekt.wart_gg_fedas = _ErmittleWert<System.String>(datensatz, "wart_gg_fedas");
            Datenobjekt.wart_marke = _ErmittleWert<System.String>(datensatz, "wart_marke");
            Datenobjekt.wart_land = _ErmittleWert<System.String>(datensatz, "wart_land");
            Datenobjekt.wart_bildname = _ErmittleWert<System.String>(datensatz, "wart_bildname");
            Datenobjekt.wart_ftp_bildverzeichnis = _ErmittleWert<System.String>(datensatz, "wart_ftp_bildverzeichnis");
            Datenobjekt.wart_weite = _ErmittleWert<System.String>(datensatz, "wart_weite");
            // The manual-article flag is read as a non-nullable Boolean.
            Datenobjekt.wart_manueller_artikel = _ErmittleWert<System.Boolean>(datensatz, "wart_manueller_artikel");
            Datenobjekt.wart_selviro_artnr = _ErmittleWert<System.String>(datensatz, "wart_selviro_artnr");
            Datenobjekt.wart_wgru_selviro = _ErmittleWert<System.String>(datensatz, "wart_wgru_selviro");
            Datenobjekt.wart_wgru_selviro_bez = _ErmittleWert<System.String>(datensatz, "wart_wgru_selviro_bez");
            Datenobjekt.wart_sortimentskennzeichen = _ErmittleWert<System.String>(datensatz, "wart_sortimentskennzeichen");
            // Nullable DateTime, so a missing change date for the assortment code can be held as
            // null.
            Datenobjekt.wart_editdat_sortimentskennzeichen = _ErmittleWert<System.DateTime?>(datensatz, "wart_editdat_sortimentskennzeichen");
            // The column is spelled wart_Konditionsgruppe with a capital K, as in _SqlUpdate and
            // _SqlInsert, while the property is all lower case.
            Datenobjekt.wart_konditionsgruppe = _ErmittleWert<System.String>(datensatz, "wart_Konditionsgruppe");
            // Length, width, height and net weight are read as nullable Decimal values, so an
            // unset measure stays null instead of becoming zero.
            Datenobjekt.wart_laenge = _ErmittleWert<System.Decimal?>(datensatz, "wart_laenge");
            Datenobjekt.wart_breite = _ErmittleWert<System.Decimal?>(datensatz, "wart_breite");
            Datenobjekt.wart_hoehe = _ErmittleWert<System.Decimal?>(datensatz, "wart_hoehe");
            Datenobjekt.wart_nettogewicht = _ErmittleWert<System.Decimal?>(datensatz, "wart_nettogewicht");
            // wart_sortiert is read as a nullable Byte, not a Boolean.
            Datenobjekt.wart_sortiert = _ErmittleWert<System.Byte?>(datensatz, "wart_sortiert");
            Datenobjekt.wart_vertriebsstatus = _ErmittleWert<System.String>(datensatz, "wart_vertriebsstatus");
            // The access counter is read as a non-nullable Int32. This is the column that
            // AktualisiereZugriffsdaten increases in the database.
            Datenobjekt.wart_abrufzaehler = _ErmittleWert<System.Int32>(datensatz, "wart_abrufzaehler");
            Datenobjekt.wart_letztes_abrufdatum = _ErmittleWert<System.DateTime?>(datensatz, "wart_letztes_abrufdatum");
            // The stored edit date is loaded as-is. _SetzeEditdat replaces it only when a new or
            // changed element is saved.
            Datenobjekt.wart_editdat = _ErmittleWert<System.DateTime?>(datensatz, "wart_editdat");
            // Set after all fields, this marks the object as freshly loaded. _SetzeEditdat skips
            // elements in this state.
            Datenobjekt.Status = ElementStatus.Geladen;

            // The finished object goes back to the caller.
            return Datenobjekt;
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Speicherung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wart element)
        {
            // The same array serves both _SqlUpdate and _SqlInsert, so each name here must match
            // an @-name used in those statements. Because the update writes wart_abrufzaehler and
            // wart_letztes_abrufdatum back from the element, a save stores the values loaded
            // earlier, even if AktualisiereZugriffsdaten has raised the counter since then.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WartKeyWart", element.wart_key_wart),
                Abfragen.ErzeugeParameter("@WartGln", element.wart_gln),
                Abfragen.ErzeugeParameter("@WartArtnr", element.wart_artnr),
                Abfragen.ErzeugeParameter("@WartAusfuehrung", element.wart_ausfuehrung),
                Abfragen.ErzeugeParameter("@WartModell", element.wart_modell),
                Abfragen.ErzeugeParameter("@WartWgruEas", element.wart_wgru_eas),
                Abfragen.ErzeugeParameter("@WartWgruFedas", element.wart_wgru_fedas),
                Abfragen.ErzeugeParameter("@WartEasFarbe", element.wart_eas_farbe),
                Abfragen.ErzeugeParameter("@WartFarbe", element.wart_farbe),
                Abfragen.ErzeugeParameter("@WartMaterial", element.wart_material),
                Abfragen.ErzeugeParameter("@WartGg", element.wart_gg),
                Abfragen.ErzeugeParameter("@WartGgFedas", element.wart_gg_fedas),
                Abfragen.ErzeugeParameter("@WartMarke", element.wart_marke),
                Abfragen.ErzeugeParameter("@WartLand", element.wart_land),
                Abfragen.ErzeugeParameter("@WartBildname", element.wart_bildname),
                Abfragen.ErzeugeParameter("@WartFtpBildverzeichnis", element.wart_ftp_bildverzeichnis),
                Abfragen.ErzeugeParameter("@WartWeite", element.wart_weite),
                Abfragen.ErzeugeParameter("@WartManuellerArtikel", element.wart_manueller_artikel),
                Abfragen.ErzeugeParameter("@WartSelviroArtnr", element.wart_selviro_artnr),
                Abfragen.ErzeugeParameter("@WartWgruSelviro", element.wart_wgru_selviro),
                Abfragen.ErzeugeParameter("@WartWgruSelviroBez", element.wart_wgru_selviro_bez),
                Abfragen.ErzeugeParameter("@WartSortimentskennzeichen", element.wart_sortimentskennzeichen),
                Abfragen.ErzeugeParameter("@WartEditdatSortimentskennzeichen", element.wart_editdat_sortimentskennzeichen),
                Abfragen.ErzeugeParameter("@WartKonditionsgruppe", element.wart_konditionsgruppe),
                Abfragen.ErzeugeParameter("@WartLaenge", element.wart_laenge),
                Abfragen.ErzeugeParameter("@WartBreite", element.wart_breite),
                Abfragen.ErzeugeParameter("@WartHoehe", element.wart_hoehe),
                Abfragen.ErzeugeParameter("@WartNettogewicht", element.wart_nettogewicht),
                Abfragen.ErzeugeParameter("@WartSortiert", element.wart_sortiert),
                Abfragen.ErzeugeParameter("@WartVertriebsstatus", element.wart_vertriebsstatus),
                Abfragen.ErzeugeParameter("@WartAbrufzaehler", element.wart_abrufzaehler),
                Abfragen.ErzeugeParameter("@WartLetztesAbrufdatum", element.wart_letztes_abrufdatum),
                Abfragen.ErzeugeParameter("@WartEditdat", element.wart_editdat),
            };
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Erstellt anhand des übergebenen Datenobjektes eine Liste von Parametern zur Löschung
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        /// <returns>Liste der Parameter</returns>
        //+++ Verändern erlaubt
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wart element)
        {
            // Only the key is needed, matching the single @WartKeyWart in _SqlDelete.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@WartKeyWart", element.wart_key_wart)
            };
        }


        //------------------------------------------------------------------
        // Pruefmethoden
        //------------------------------------------------------------------
        //------------------------------------------------------------------
        /// <summary>
        /// prüft, ob alle Schlüsselfelder befüllt sind
        /// </summary>
        /// <param name="element">Datenobjekt</param>
        //+++ Verändern erlaubt
        protected override void _PruefeSchluesselFelder(Wart element)
        {
        }


        //------------------------------------------------------------------
        /// <summary>
        /// Führt "Pruefe" Routine durch und aktualisiert Sammlung der aktuellen Fehlermeldungen
        /// </summary>
        /// <param name="element">Zu speicherndes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Wart element)
        {
            // A new WartPruefung runs for each call, and its result replaces the whole
            // AktuelleFehlermeldungen collection rather than adding to it.
            AktuelleFehlermeldungen = new WartPruefung().Pruefe(element);
        }


		//------------------------------------------------------------------
		// Datenbankmapper Methoden
		//------------------------------------------------------------------

        //------------------------------------------------------------------
        // überschreibbare Methoden
        //------------------------------------------------------------------

    }
}
