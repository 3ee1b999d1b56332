/*
 * Maps rows of dbo.sart to Sart objects and back by supplying the SQL texts and parameter lists
 * that the DatenMapper base runs for select, insert, update and delete. It also offers one bulk
 * update that fills in missing article keys by matching each row's EAN through joined tables. The
 * @ names in the parameter lists have to match the placeholders in the SQL texts defined here. The
 * single-row select and the delete only need the key parameter.
 */
namespace ElvoNex.Datenzugriff
{
    using System.Data;
    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.WebService.Datenzugriff;
    using global::GlobaleDefinitionen.WebService.Interfaces;

    /// <summary>
    /// Datenzugriff für die Sart-Tabelle
    /// </summary>
    public class SartMapper : DatenMapper<Sart>, ISartMapper
    {
        /// <summary>Das SQL-Statement zur Aktualisierung des Artikel-Schlüssels.</summary>
        private string _SqlUpdateKeyWart;

        /// <summary>
        /// Definiert die SQL-Statements, welche im MapperBasis-Objekt verwendet werden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list selects every column, the same text as the full select.
            this._SqlSelectKurzliste = "SELECT * FROM dbo.sart ";

            // Uses a multi-table UPDATE with JOIN to chain sart to zast_mem_ean by EAN, then to
            // zast, then to waka on both category and waka keys, and copies waka_key_wart into
            // sart_key_wart. Only rows whose key is still NULL are touched, so rerunning it leaves
            // already assigned keys alone. Stamping sart_editdat with NOW() lets the changed rows
            // pass the Sfia import query, which filters on a non-null sart_key_wart and
            // sart_editdat at or after the last run.
            this._SqlUpdateKeyWart = "\r\nUPDATE dbo.sart \r\n  JOIN dbo.zast_mem_ean on zast_ean = sart_ean\r\n  JOIN dbo.zast on zast_mem_ean.zast_key_zast = zast.zast_key_zast\r\n  JOIN dbo.waka on waka_key_wkat = zast.zast_key_wkat and waka_key_waka = zast.zast_key_waka\r\n   SET sart.sart_key_wart = waka.waka_key_wart,\r\n\t   sart.sart_editdat = NOW()\r\nWHERE sart_key_wart IS NULL";
        }

        /// <summary>
        /// Fügt die Artikel-Schlüssel anhand der EANs aus Server Datenbank hinzu
        /// </summary>
        /// <param name="parameter">Server-Parameter</param>
        public void AktualisiereArtikelSchluessel(ServerParameter parameter)
        {
            try
            {
                this._FuehreSqlStatementAus(parameter, this._SqlUpdateKeyWart);
            }
            catch (System.Exception fehler)
            {
                // Any exception is logged at Warn level and swallowed, so callers cannot tell a
                // failed update from one that matched no rows.
                ElvoNex.LogSchreiber.SchreibeException(ElvoNex.LogLevel.Warn, fehler, parameter.UserId, "SchaufensterAbrufVerarbeiter");
            }
        }

        /// <summary>
        /// Definiert die automatisch erzeugten SQL-Statements
        /// für das MapperBasis-Objekt.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.sart ";
            _SqlSelectEinen = "SELECT * FROM dbo.sart WHERE sart_key_sart = @SartKeySart";
            _SqlDelete = "DELETE FROM dbo.sart WHERE sart_key_sart = @SartKeySart";
            // Every non-key column is overwritten from the object, including sart_editdat, which
            // here comes from the object rather than from NOW().
            _SqlUpdate = " UPDATE dbo.sart    SET sart_key_wart = @SartKeyWart,        sart_gln_lieferant = @SartGlnLieferant,        sart_artnr = @SartArtnr,        sart_ausfuehrung = @SartAusfuehrung,        sart_modell = @SartModell,        sart_farbe = @SartFarbe,        sart_ean = @SartEan,        sart_editdat = @SartEditdat,        sart_anlagedatum = @SartAnlagedatum WHERE sart_key_sart = @SartKeySart";
            // The key sart_key_sart is taken from the object, not left to the database, so it has
            // to be set before saving a new row.
            _SqlInsert = "INSERT dbo.sart (sart_key_sart, sart_key_wart, sart_gln_lieferant, sart_artnr,   sart_ausfuehrung, sart_modell, sart_farbe, sart_ean,   sart_editdat, sart_anlagedatum) VALUES (@SartKeySart, @SartKeyWart, @SartGlnLieferant, @SartArtnr,   @SartAusfuehrung, @SartModell, @SartFarbe, @SartEan,   @SartEditdat, @SartAnlagedatum)";
            // This delete text carries no WHERE clause of its own.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.sart ";
        }

        /// <summary>
        /// Prüft die Objektschlüssel-Felder
        /// </summary>
        /// <param name = "element">Zu prüfendes Element</param>
        protected override void _PruefeSchluesselFelder(Sart element)
        {
        }

        /// <summary>
        /// Liest die Werte des aktuellen Datensatzes 
        /// und gibt sie in einem Objekt zurück.
        /// </summary>
        /// <param name = "datensatz">Datensatz mit den gelesenen Werten</param>
        /// <returns>Objektinstanz</returns>
        public override Sart ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var aktuellesObjekt = new Sart();
            aktuellesObjekt.sart_key_sart = this._ErmittleWert<int>(datensatz, "sart_key_sart");
            // Read as a nullable int because the article key stays NULL until the bulk update
            // fills it.
            aktuellesObjekt.sart_key_wart = this._ErmittleWert<int?>(datensatz, "sart_key_wart");
            aktuellesObjekt.sart_gln_lieferant = this._ErmittleWert<string>(datensatz, "sart_gln_lieferant");
            aktuellesObjekt.sart_artnr = this._ErmittleWert<string>(datensatz, "sart_artnr");
            aktuellesObjekt.sart_ausfuehrung = this._ErmittleWert<string>(datensatz, "sart_ausfuehrung");
            aktuellesObjekt.sart_modell = this._ErmittleWert<string>(datensatz, "sart_modell");
            aktuellesObjekt.sart_farbe = this._ErmittleWert<string>(datensatz, "sart_farbe");
            aktuellesObjekt.sart_ean = this._ErmittleWert<string>(datensatz, "sart_ean");
            // Both date columns are read as non-nullable DateTime values.
            aktuellesObjekt.sart_editdat = this._ErmittleWert<System.DateTime>(datensatz, "sart_editdat");
            aktuellesObjekt.sart_anlagedatum = this._ErmittleWert<System.DateTime>(datensatz, "sart_anlagedatum");


            // Marks the freshly read object as stored and unchanged, so it starts from that state.
            aktuellesObjekt.Status = ElementStatus.GespeichertUnveraendert;

            return aktuellesObjekt;
        }

        /// <summary>
        /// Erstellt die für die Speicherung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu speicherndes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sart element)
        {
            // Each name here has to match a placeholder in the update and insert texts, so
            // renaming one on only one side breaks both statements.
            return new IDataParameter[] 
            { 
                this.Abfragen.ErzeugeParameter("@SartKeySart", element.sart_key_sart), 
                this.Abfragen.ErzeugeParameter("@SartKeyWart", element.sart_key_wart), 
                this.Abfragen.ErzeugeParameter("@SartGlnLieferant", element.sart_gln_lieferant), 
                this.Abfragen.ErzeugeParameter("@SartArtnr", element.sart_artnr), 
                this.Abfragen.ErzeugeParameter("@SartAusfuehrung", element.sart_ausfuehrung), 
                this.Abfragen.ErzeugeParameter("@SartModell", element.sart_modell), 
                this.Abfragen.ErzeugeParameter("@SartFarbe", element.sart_farbe), 
                this.Abfragen.ErzeugeParameter("@SartEan", element.sart_ean), 
                this.Abfragen.ErzeugeParameter("@SartEditdat", element.sart_editdat), 
                this.Abfragen.ErzeugeParameter("@SartAnlagedatum", element.sart_anlagedatum)
            };
        }

        /// <summary>
        /// Erstellt die für die Löschung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu löschendes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sart element)
        {
            // Only the key is needed, matching the single placeholder in the delete text.
            return new IDataParameter[] 
            { 
                this.Abfragen.ErzeugeParameter("@SartKeySart", element.sart_key_sart)
            };
        }

        /// <summary>
        /// Ermittelt die Fehlermeldung für das aktuelle Element.
        /// </summary>
        /// <param name = "element">Zu prüfendes Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Sart element)
        {
            // Replaces any earlier messages with a fresh result from SartPruefung instead of
            // adding to them.
            this.AktuelleFehlermeldungen = new SartPruefung().Pruefe(element);
        }
    }
}
