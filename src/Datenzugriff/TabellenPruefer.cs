namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Data;
    using System.IO;
    using global::GlobaleDefinitionen;

    /// <summary>
    /// Klasse zur Prüfung von Tabellen-Größen.
    /// </summary>
    public class TabellenPruefer : ITabellenPruefer
    {
        #region private Werte

        /// <summary>Aktuellen Fehlermeldungen.</summary>
        public FehlerObjekt AktuelleFehlermeldungen { get; set; }

        /// <summary>SQL Sperrabfrage.</summary>
        private string _SqlHoleTabelleInfo;

        /// <summary>Zu prüfende Tabelle</summary>
        private string _Tabelle;

        /// <summary>Der Fuellgrad der für ausführungsbedürftig angesehen wird.</summary>
        private readonly double _MaxFuellgrad;

        /// <summary>Server-Parameter</summary>
        private ServerParameter _ServerParameter;

        private IAbfragenAusfuehrer _Abfrage;

        private IDataReader _Datenleser;

        #endregion

        /// <summary>Legt fest ob die zu prüfende Tabelle leer ist.</summary>
        public bool TabelleIstLeer { get; private set; }

        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        public TabellenPruefer() : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        /// <summary>
        /// Initialisiert die Klasse mit abhängigkeiten
        /// </summary>
        public TabellenPruefer(IDbZugriff dbZugriff)
        {
            this._Initialisiere(dbZugriff);

            // 75.0 means a MEMORY table counts as nearly full from 75 percent of its maximum data
            // size.
            this._MaxFuellgrad = 75.0;
        }

        /// <summary>
        /// Setzt den IAbfragen Ausfuehrer
        /// </summary>
        /// <param name="abfragenAusfuehrer">Der IAbfragen Ausfuehrer</param>
        public void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _Abfrage = abfragenAusfuehrer;
        }

        /// <summary>
        /// Initialisiert die Parameter.
        /// </summary>
        /// <param name="dbZugriff">Database Zugriff</param>
        private void _Initialisiere(IDbZugriff dbZugriff)
        {
            _Abfrage = new AbfragenAusfuehrer(dbZugriff);
            this._DefiniereSqlStatements();
        }

        /// <summary>
        /// Definiert die SQL-Befehle für die einzelnen Funktionen der Klasse.
        /// </summary>
        private void _DefiniereSqlStatements()
        {
            // The table name is inserted into the statement as text, not as a parameter, so it is
            // escaped before use.
            this._SqlHoleTabelleInfo = "SHOW TABLE STATUS LIKE '{0}'";
        }

        /// <summary>
        /// Erweitert die aktuellen Fehlermeldungen um die spezifizierte Fehlermeldung.
        /// </summary>
        /// <param name="fehlermeldung">Fehlermeldung</param>
        private void _ErweitereAktuelleFehlermeldungenUm(string fehlermeldung)
        {
            if (this.AktuelleFehlermeldungen == null)
            {
                this.AktuelleFehlermeldungen = new FehlerObjekt();
            }

            this.AktuelleFehlermeldungen.Add(new Fehler { Fehlermeldung = fehlermeldung });
        }

        /// <summary>
        /// Prüft die Eingabeparameter.
        /// </summary>
        /// <param name = "serverParameter">Server-Parameter</param>
        /// <param name = "tabelle">zu prüfende Tabelle</param>
        protected virtual void _PruefeParameter(ServerParameter serverParameter, string tabelle)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            if (string.IsNullOrEmpty(tabelle))
            {
                throw new ArgumentNullException("tabelle");
            }

            this._ServerParameter = serverParameter;

            this._Tabelle = tabelle;
        }

        /// <summary>
        /// Prüft das für die Zusatzstatements definierte Datenbank-Verbindungstyp.
        /// </summary>
        private void _PruefDbVerbindung()
        {
            // Only MsSql is rejected. Any other connection type goes on and is treated as MySQL.
            if (Anwendungsdaten.DbVerbindung == DatenbankVerbindung.MsSql)
            {
                throw new InvalidDataException("Zusätzliche Statements sind nur für MySql definiert im TabellenPruefer!");
            }
        }

        /// <summary>
        /// Prüft die Speichergröße von MEMORY-Tabellen.
        /// </summary>
        /// <param name = "serverParameter">Server-Parameter</param>
        /// <param name = "tabelle">zu prüfende Tabelle</param>
        /// <returns>Fehlerobjekt falls Platz nicht ausreicht</returns>
        public FehlerObjekt PruefeTabellenGroesse(ServerParameter serverParameter, string tabelle)
        {
            this._PruefeParameter(serverParameter, tabelle);
            this._PruefDbVerbindung();

            // Errors are reset after the parameter checks, so an argument exception leaves the old
            // errors in place.
            this.AktuelleFehlermeldungen = null;

            try
            {
                if (this._IstDasHolenDerTabellenInfoFehlgeschlagen())
                {
                    return this.AktuelleFehlermeldungen;
                }

                // Both a successful check and a non-MEMORY table return an empty error object, not
                // null.
                if (this._PlatzNochAusreichent())
                {
                    return new FehlerObjekt();
                }

                var meldung = String.Format("Tabelle {0} kommt an ihre Kapazitätsgrenze!",_Tabelle);
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, meldung, "TabellenPruefer", "IPOS");
                this._ErweitereAktuelleFehlermeldungenUm(meldung);
                return this.AktuelleFehlermeldungen;
            }
            finally
            {
                this._SchliesseDatenleserWennNochOffen();
            }
        }

        /// <summary>
        /// Prüft ob ein Holen der Tabelleninfo berritt erfolgreich war.
        /// </summary>
        private bool _IstDasHolenDerTabellenInfoFehlgeschlagen()
        {
            IDataParameter[] parameter = null;

            // Backslashes are doubled first, and only then are quotes doubled, so the added
            // backslashes are not escaped twice. The name is also a LIKE pattern, so % and _ in it
            // still act as wildcards.
            var tabelleMaskiert = this._Tabelle.Replace("\\", "\\\\").Replace("'", "''");
            var query = string.Format(this._SqlHoleTabelleInfo, tabelleMaskiert);

            try
            {
                // The reader stays open after this method returns, because the following checks
                // read their columns from the current row.
                this._Datenleser = this._Abfrage.ErstelleReader(this._ServerParameter, query, parameter);

                // When the LIKE matches several tables, only the first row is used.
                if (this._Datenleser.Read())
                {
                    return false;
                }

                var meldung = string.Format("Keine Tabelleninfos für {0}",this._Tabelle);
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warn, meldung, _ServerParameter.UserId, "TabellenPruefer");
                this._ErweitereAktuelleFehlermeldungenUm(meldung);
                return true;
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                // The exception text is added right after the message, with no separator.
                this._ErweitereAktuelleFehlermeldungenUm(string.Format("Fehler beim Holen der Tabelleninfo für {0}", this._Tabelle) + ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Prüft ob für den Engine-Typ "Memory" noch genügend Platz verfügbar ist.
        /// </summary>
        private bool _PlatzNochAusreichent()
        {
            // An empty engine value throws instead of returning an error object, and
            // PruefeTabellenGroesse does not catch it.
            var tablenEngine = _Abfrage.ErmittleWert<string>(this._Datenleser, "Engine");

            string message;
            if (string.IsNullOrEmpty(tablenEngine))
            {
                message = string.Format("Für Tabelle {0} konnte der Tabellentyp nicht ermittelt werden!", this._Tabelle);
                throw new InvalidDataException(message);
            }

            // Only MEMORY tables have a size limit to check here. All other engines always count
            // as having enough space.
            if (!(string.Equals(tablenEngine, "MEMORY", StringComparison.CurrentCultureIgnoreCase)))
            {
                return true;
            }

            var aktuellerFuellgrad = this._ErmittelAktuellenFuellgrad(this._Datenleser);
            // The limit itself already counts as too full: exactly 75.0 returns false.
            return aktuellerFuellgrad < this._MaxFuellgrad;
        }

        /// <summary>
        /// Ermittelt den aktuellen Füllgrad der Memory_Tabelle
        /// </summary>
        /// <param name="datensatz">Die gelesene Tabelleninfo</param>
        /// <returns>Der aktuelle Füllgrad in Prozent.</returns>
        private double _ErmittelAktuellenFuellgrad(IDataRecord datensatz)
        {
            var benutzt = Convert.ToDouble(this._Abfrage.ErmittleWert<UInt64>(datensatz, "Data_length"));
            var possible = Convert.ToDouble(this._Abfrage.ErmittleWert<UInt64>(datensatz, "Max_data_length"));

            // For example, 3,000,000 used of 4,000,000 possible bytes gives 75.0, which counts as
            // too full. When Max_data_length is 0, the double division gives infinity or NaN
            // instead of throwing.
            return (benutzt / possible) * 100.0;
        }

        /// <summary>
        /// Prüft ob die Tabelle leer ist.
        /// </summary>
        /// <param name = "serverParameter">Server-Parameter</param>
        /// <param name = "tabelle">zu prüfende Tabelle</param>
        public FehlerObjekt IstDieTabelleLeer(ServerParameter serverParameter, string tabelle)
        {
            this._PruefeParameter(serverParameter, tabelle);
            this._PruefDbVerbindung();
            // The flag is reset before the read, so after a failed read it stays false and the
            // returned error object has to be checked.
            this.TabelleIstLeer = false;


            this.AktuelleFehlermeldungen = null;

            try
            {
                if (this._IstDasHolenDerTabellenInfoFehlgeschlagen())
                {
                    return this.AktuelleFehlermeldungen;
                }

                // ist die Tabelle befüllt mit der aktuellen Info ist die Rückgabe erschöpft FALSE
                // ist die Tablle leer mit der aktuellen Info ist die Rückgabe erschöpft TRUE
                if (this._IstDieTabelleLeer())
                {

                    TabelleIstLeer = true;
                    LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, String.Format("Tabelle {0} ist leer",_Tabelle), _ServerParameter.UserId, "TabellenPruefer");
                    // Both outcomes return an empty error object; the result is only available through
                    // TabelleIstLeer.
                    return new FehlerObjekt();
                }

                LogSchreiber.SchreibeLogEintrag(LogLevel.Debug, String.Format("Tabelle {0} ist nicht leer",_Tabelle), _ServerParameter.UserId, "TabellenPruefer");
                return new FehlerObjekt();
            }
            finally
            {
                this._SchliesseDatenleserWennNochOffen();
            }
        }

        /// <summary>
        /// Prüft via Tabelleninfo ob die Tabelle leer ist.
        /// </summary>
        /// <returns>Rückgabe ist Leer</returns>
        private bool _IstDieTabelleLeer()
        {
            UInt64 anzahlEintraege = _Abfrage.ErmittleWert<UInt64>(this._Datenleser, "Rows");
            // The row count from SHOW TABLE STATUS is exact for MEMORY tables but may only be an
            // estimate for some other engines.
            return anzahlEintraege < 1;
        }

        /// <summary>
        /// Schliesst falls notwendig den Datenleser.
        /// </summary>
        private void _SchliesseDatenleserWennNochOffen()
        {
            if (this._Datenleser == null || this._Datenleser.IsClosed) return;

            this._Datenleser.Close();
        }
    }
}
