namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using global::GlobaleDefinitionen;

    /// <summary>
    /// Datenzugriff für die Sfia-Tabelle
    /// </summary>
    public class SfiaMapper : DatenMapper<Sfia>, ISfiaMapper
    {
        /// <summary>Der aktuelle Key Wart</summary>
        private int _AktuellerKeyWart;

        /// <summary>Die aktuelle Schaufenster Position</summary>
        private Sfia _AktuellePosition;

        /// <summary>Die Liste</summary>
        private IList<Sfia> _Liste;


        /// <summary>Das Select-Statement für die Artikelübergabe an die Schaufenster-Datenbank</summary>
        protected string _SqlSelectArtikelImportSeit;

        /// <summary>
        /// Holt die aktuell zu importierenden Artikel seit der letzten Ausführung von der Server-Datenbank.
        /// </summary>
        /// <param name="parameter">Server-Parameter</param>
        /// <param name="letzteAusfuehrung">Zeitpunkt der letzten Ausführung</param>
        /// <returns>Liste der zu importierenden Schaufenster-Artikel</returns>
        public IList<Sfia> HoleSchaufensterArtikelImportSeit(ServerParameter parameter, DateTime letzteAusfuehrung)
        {
            // The key and list are reset on every call, so results from an earlier call are never
            // mixed in, and the list is new each time.
            this._InitialisiereWerte();

            // Only the date part of letzteAusfuehrung is used, so everything changed since
            // midnight of that day is read again. For example, 14:30 on a day gives that day at
            // 00:00.
            this._LiesDaten(parameter, _SqlSelectArtikelImportSeit, this._ErstelleParameters(letzteAusfuehrung));

            // When no rows match, the result is an empty list, never null.
            return this._Liste;
        }

        /// <summary>
        /// Initialisiert die Werte.
        /// </summary>
        private void _InitialisiereWerte()
        {
            // -1 makes sure the first row always starts a new entry, as long as no read key is -1.
            this._AktuellerKeyWart = -1;
            this._Liste = new List<Sfia>();
        }

        /// <summary>
        /// Erstellt die Parameter.
        /// </summary>
        /// <param name="letzteAusfuehrung">Letzte Ausführungszeitpunkt</param>
        /// <returns> Parameter Array</returns>
        protected IDataParameter[] _ErstelleParameters(DateTime letzteAusfuehrung)
        {
            // Time of day is cut off with .Date, so runs on the same day overlap instead of
            // leaving gaps.
            return new[]
            {
                this.Abfragen.ErzeugeParameter("@LetzteAusfuehrung", letzteAusfuehrung.Date)
            };
        }

        /// <summary>
        /// Prüft die Objektschlüssel-Felder
        /// </summary>
        /// <param name = "element">Zu prüfendes Element</param>
        protected override void _PruefeSchluesselFelder(Sfia element)
        {
        }

        /// <summary>
        /// Liest die Werte des aktuellen Datensatzes 
        /// und gibt sie in einem Objekt zurück.
        /// </summary>
        /// <param name = "datensatz">Datensatz mit den gelesenen Werten</param>
        /// <returns>Objektinstanz</returns>
        public override Sfia ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // This mapper does not build objects row by row; rows are grouped in _LiesZeileAus
            // instead.
            return null;
        }

        /// <summary>
        /// Definiert die automatisch erzeugten SQL-Statements
        /// für das MapperBasis-Objekt.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The join keeps all barcodes of the article when sart_ean is NULL, and otherwise only
            // the matching one. Rows without an article key are skipped. ORDER BY sart_key_wart is
            // required for grouping: if the rows were not sorted, one key would show up as several
            // entries.
            _SqlSelectArtikelImportSeit = "\r\nSELECT sart.*,  wagr.wagr_ean\r\nFROM dbo.sart\r\nJOIN dbo.wagr \r\n  ON wagr_key_wart = sart_key_wart\r\n AND (sart_ean IS NULL OR wagr_ean = sart_ean)\r\nWHERE sart_key_wart IS NOT NULL \r\n  AND sart_editdat >= @LetzteAusfuehrung \r\nORDER BY sart_key_wart";
        }

        /// <summary>
        /// Erstellt die für die Löschung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu löschendes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sfia element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Erstellt die für die Speicherung benötigte Parameterliste.
        /// </summary>
        /// <param name = "element">Zu speicherndes Objekt</param>
        /// <returns>Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sfia element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Liest die Daten über einen Reader.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="selectStatement">Passendes Select-Statement</param>
        /// <param name="parameterliste">Array mit den benötigten Parametern</param>
        protected void _LiesDaten(ServerParameter serverParameter, string selectStatement, IDataParameter[] parameterliste)
        {
            // The reader is closed only after a full read; if reading a row throws, it stays open.
            var reader = this.Abfragen.ErstelleReader(serverParameter, selectStatement, parameterliste);
            while (reader.Read())
            {
                this._LiesZeileAus(reader);
            }

            reader.Close();
        }

        /// <summary>
        /// Liest die aktuelle Zeile ein.
        /// </summary>
        /// <param name="reader">Datensatz Quelle</param>
        private void _LiesZeileAus(IDataRecord reader)
        {
            // The value is read as a non-nullable int; the query excludes NULL keys.
            var keyWart = this._ErmittleWert<int>(reader, "sart_key_wart");
            this._ErstelleAktuellePosition(keyWart);
            // Each result row adds exactly one EAN to the entry of its key, so an article with
            // three barcode rows gives one entry with three EANs.
            _AktuellePosition.Eans.Add(this._ErmittleWert<string>(reader, "wagr_ean"));
        }

        /// <summary>
        /// Erstellen der aktuellen Position falls das aktuelle Element nicht mit der Position uebereinstimmt.
        /// </summary>
        /// <param name="keyWart">Candidatenschluessel</param>
        private void _ErstelleAktuellePosition(int keyWart)
        {
            // Consecutive rows with the same key are merged. This works only because the query
            // returns rows sorted by key.
            if (keyWart == _AktuellerKeyWart)
            {
                return;
            }

            _AktuellePosition = new Sfia { Key = keyWart, Eans = new List<string>() };
            _Liste.Add(_AktuellePosition);
            _AktuellerKeyWart = keyWart;
        }
    }
}
