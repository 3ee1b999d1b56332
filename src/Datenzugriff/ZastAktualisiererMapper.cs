/*
 * Brings the central article tables up to date on a MySQL database through a fixed sequence of
 * stored procedure calls and SQL statements. AktualisiereZast first copies wesa data into memory
 * through an IWesaInSpeicherKopierer. It then runs the update and insert procedures in loops until
 * they report no more rows, and finally empties and refills ZAST_MEM_GRUPPE;
 * AktualisiereZastMemTabelle runs the same sequence without the copy. Each step reports failure as
 * a bool and collects its messages in the shared AktuelleFehlermeldungen, and the first failing
 * step ends the sequence. The inherited storage members are left empty or throw.
 */
#region Using

using System;
using System.Data;
using System.IO;
using ElvoNex;
using GlobaleDefinitionen;

#endregion


namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper für den Zentralartikelstamm
    /// </summary>
    /// <remarks>Der Mapper hat auch eine Reihe von Sonderroutinen zum Aktualisieren des Tabellen.</remarks>
    public class ZastAktualisiererMapper : DatenMapper<Zast>, IZastAktualisiererMapper
    {
        #region Konstanten

        /// <summary>
        /// Passed to SetzeCommandTimeout on the database access object in both constructors, before
        /// Abfragen is built from that object.
        /// </summary>
        const int _CommandTimeout = 4000;

        #endregion


        #region Eigenschaften

        /// <summary>
        /// Can be set from outside before AktualisiereZast is called; if it is still null there, a
        /// WesaInSpeicherKopierer is created and kept for later calls.
        /// </summary>
        public IWesaInSpeicherKopierer WesaInSpeicher { get; set; }

        #endregion


        #region Methoden

        /// <summary>
        /// Prüft die Schlüsselfelder auf Gültigkeit.<br/>
        /// </summary>
        /// <param name="element">Das Element, das die Schlüsselfelder hat.</param>
        /// <remarks>Wird die Prüfung als gesamten Satz durchgeführt, braucht diese Methode nicht
        /// implementiert werden.</remarks>
        /// <exception cref="System.NotSupportedException"></exception>
        protected override void _PruefeSchluesselFelder(Zast element)
        {
            // Throws for every element, so no inherited operation that runs this key check can
            // succeed on this mapper.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Definiert die nötigen SQL-Statements anhand der Tabellenstruktur.<br/>
        /// </summary>
        /// <remarks>Müssen die Basis-SQL-Statements überschrieben werden, z.B. weil eine spezielle
        /// Sortierung erfolgen soll, kann diese Funktion im abgeleiteten Objekt überschrieben werden.</remarks>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Zast element)
        {
            // An empty array, like the storage list below, since _DefiniereGenerierteSqlStatements
            // defines no statements for these parameters to fill.
            return new IDataParameter[0];
        }

        /// <summary>
        /// Liefert ein Parameterarray für die Datenbankabfragen zurück.
        /// </summary>
        /// <param name="element">Das nach Feldern zu untersuchende Objekt.</param>
        /// <returns>IDataParameter-Array - Die Parameterliste für die SQL-Abfragen.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Zast element)
        {
            return new IDataParameter[0];
        }

        #endregion


        #region Konstruktoren

        /// <summary>
        /// Uses the given database access; the timeout is raised on it before the query runner is
        /// created from it.
        /// </summary>
        public ZastAktualisiererMapper(IDbZugriff dbZugriff)
        {
            _SetzeTimeoutRaufIn(dbZugriff);
            _InitialisiereMapper(dbZugriff);
        }

        /// <summary>
        /// Same setup as the other constructor, with the database access taken from
        /// DatenzugriffFabrik.
        /// </summary>
        public ZastAktualisiererMapper()
        {
            IDbZugriff dbZugriff = DatenzugriffFabrik.Erzeuge<IDbZugriff>();

            _SetzeTimeoutRaufIn(dbZugriff);
            _InitialisiereMapper(dbZugriff);
        }
        private void _SetzeTimeoutRaufIn(IDbZugriff dbZugriff)
        {
            dbZugriff.SetzeCommandTimeout(_CommandTimeout);
        }
        private void _InitialisiereMapper(IDbZugriff dbZugriff)
        {
            Abfragen = new AbfragenAusfuehrer(dbZugriff);
            _DefiniereZastStatements();
        }
        #endregion


        #region member

        /// <summary>
        /// Statement texts are filled once by _DefiniereZastStatements during construction and only
        /// read afterwards.
        /// </summary>
        private string _SqlAktualisiereZast;
        private string _SqlAktualisiereZastUpdate;
        private string _SqlAktualisiereZastInsert;
        private string _SqlAnalysiereZast;
        private string _SqlLeereZastmemgruppe;
        private string _SqlFuelleZastmemgruppe;

        #endregion


        #region Methoden

        /// <summary>
        /// _PruefDbVerbindung throws for an MsSql connection before anything is logged. On success
        /// the result is the empty FehlerObjekt created by the first successful step; on failure it
        /// holds the message of the step that failed.
        /// </summary>
        public FehlerObjekt AktualisiereZast(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _PruefDbVerbindung();
            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Starte Zastaktualisierung.", "---", "IPOS");
            _ErstelleWesaInSpeicherKopiererWennNoetig();

            // Reset so that messages from an earlier run on the same instance are not carried
            // over.
            AktuelleFehlermeldungen = null;
            // Each check returns true on failure. ZAST_MEM_GRUPPE is refilled only after TRUNCATE
            // has emptied it, which keeps its rows from being inserted a second time.
            if (_IstdasWesaInSpeicherKopierenFehlgeschlagen()) return AktuelleFehlermeldungen;
            if (_IstdasAktualisierenDerZastFehlgeschlagen()) return AktuelleFehlermeldungen;
            if (_IstdasLeerenDerZastmemgruppeFehlgeschlagen()) return AktuelleFehlermeldungen;
            if (_IstdasFuellenDerZastmemgruppeFehlgeschlagen()) return AktuelleFehlermeldungen;

            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Beende Zastaktualisierung.", "---", "IPOS");

            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Same sequence as AktualisiereZast, but without copying wesa into memory.
        /// </summary>
        public FehlerObjekt AktualisiereZastMemTabelle(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _PruefDbVerbindung();
            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Starte AktualisiereZastMemTabelle.", "---", "IPOS");

            AktuelleFehlermeldungen = null;

            if (_IstdasAktualisierenDerZastFehlgeschlagen()) return AktuelleFehlermeldungen;
            if (_IstdasLeerenDerZastmemgruppeFehlgeschlagen()) return AktuelleFehlermeldungen;
            if (_IstdasFuellenDerZastmemgruppeFehlgeschlagen()) return AktuelleFehlermeldungen;

            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, "Beende AktualisiereZastMemTabelle.", "---", "IPOS");

            // On success the caller gets a new FehlerObjekt, not the instance held in
            // AktuelleFehlermeldungen.
            return new FehlerObjekt();
        }

        /// <summary>
        /// The statements of this mapper use MySQL call syntax, so an MsSql connection is refused
        /// with InvalidDataException; any other connection type passes.
        /// </summary>
        private static void _PruefDbVerbindung()
        {
            if (Anwendungsdaten.DbVerbindung == DatenbankVerbindung.MsSql)
                throw new InvalidDataException("Zusätzliche Statements sind nur für MySql definiert im ZastMapper!");
        }

        private void _ErstelleWesaInSpeicherKopiererWennNoetig()
        {
            if (WesaInSpeicher == null)
                WesaInSpeicher = new WesaInSpeicherKopierer();
        }

        private bool _IstdasWesaInSpeicherKopierenFehlgeschlagen()
        {
            try
            {
                FehlerObjekt copyWesaFehlerObjekt = WesaInSpeicher.ErstelleUndKopiereWesaMem(_ServerParameter);
                // A null message list counts as success, just like an empty one.
                if (copyWesaFehlerObjekt.Fehlermeldungen == null || copyWesaFehlerObjekt.Fehlermeldungen.Count == 0)
                {
                    _InitialisereFehlerMeldung();
                    return false;
                }

                // The whole error object is added as a single message through its ToString text.
                _ErweitereAktuelleFehlermeldungenUm(copyWesaFehlerObjekt.ToString());
                return true;
            }
            catch (Exception problem)
            {
                return _WerteExceptionAus(problem, "beim ErstelleUndKopiereWesaMem.");
            }
        }

        private bool _IstdasAktualisierenDerZastFehlgeschlagen()
        {
            IDataParameter[] ausfuehrungParameter = null;

            try
            {
                // The update loop runs to completion before the insert loop starts. An exception
                // in either loop skips the rest and is turned into a failure by
                // _WerteExceptionAus.
                _FuehredasAktualisierenDerZastMehrfachAus(_SqlAktualisiereZastUpdate, ausfuehrungParameter);
                _FuehredasAktualisierenDerZastMehrfachAus(_SqlAktualisiereZastInsert, ausfuehrungParameter);

                _InitialisereFehlerMeldung();
                return false;
            }
            catch (Exception problem)
            {
                return _WerteExceptionAus(problem, "beim Aktualisieren der Datensätze in der Zast.");
            }
        }

        /// <summary>
        /// Repeats the statement until its scalar result is zero or less, running the analyze
        /// procedure before every round. Example: results 500, 200 and 0 give three rounds, three
        /// analyze calls and three log entries, the last one reporting 0.
        /// </summary>
        private void _FuehredasAktualisierenDerZastMehrfachAus(string statement, IDataParameter[] parameter)
        {
            // Starting at 1 makes the loop body run at least once.
            int statementAusfuehrungsWerte = 1;

            while (statementAusfuehrungsWerte > 0)
            {
                Abfragen.FuehreStatementAus(_ServerParameter, _SqlAnalysiereZast, parameter, CommandType.Text);
                object ausgefuehrt = Abfragen.ErmittleWertAusStatement(_ServerParameter, statement, parameter, CommandType.Text);

                // A null result converts to 0 and ends the loop; a result that cannot be converted
                // throws to the caller's catch block.
                statementAusfuehrungsWerte = Convert.ToInt32(ausgefuehrt);
                LogSchreiber.SchreibeLogEintrag(
                        LogLevel.Information,
                        String.Format("{0} Sätze in den Zasttabellen aktualisiert", statementAusfuehrungsWerte),
                        _ServerParameter.UserId,
                        "ZastAktualisiererMapper");
            }
        }

        private bool _IstdasLeerenDerZastmemgruppeFehlgeschlagen()
        {
            IDataParameter[] ausfuehrungParameter = null;

            try
            {
                // TRUNCATE removes every row of ZAST_MEM_GRUPPE; the table stays empty if the
                // following fill step fails.
                Abfragen.FuehreStatementAus(_ServerParameter, _SqlLeereZastmemgruppe, ausfuehrungParameter, CommandType.Text);

                _InitialisereFehlerMeldung();
                return false;
            }
            catch (Exception problem)
            {
                return _WerteExceptionAus(problem, "beim Leeren von ZAST_MEM_GRUPPE.");
            }
        }

        private bool _IstdasFuellenDerZastmemgruppeFehlgeschlagen()
        {
            IDataParameter[] ausfuehrungParameter = null;

            try
            {
                Abfragen.FuehreStatementAus(_ServerParameter, _SqlFuelleZastmemgruppe, ausfuehrungParameter, CommandType.Text);

                _InitialisereFehlerMeldung();
                return false;
            }
            catch (Exception problem)
            {
                return _WerteExceptionAus(problem, "beim Füllen von ZAST_MEM_GRUPPE.");
            }
        }

        /// <summary>
        /// Called after each successful step. It creates the result object only once, so the
        /// messages in an existing object are kept.
        /// </summary>
        private void _InitialisereFehlerMeldung()
        {
            if (AktuelleFehlermeldungen == null)
                AktuelleFehlermeldungen = new FehlerObjekt();
        }

        /// <summary>
        /// The exception is logged with the user id before its text is added. The added message
        /// joins prefix, step text and exception message without separators, for example "TimeOut
        /// beim Leeren von ZAST_MEM_GRUPPE." directly followed by the exception message.
        /// </summary>
        private bool _WerteExceptionAus(Exception exception, string meldung)
        {
            LogSchreiber.SchreibeException(exception, _ServerParameter.UserId, "IPOS");

            // An exception whose message contains "Timeout" is recorded as TimeOut and reported as
            // failed, so the steps after it in the calling sequence do not run. Any other
            // exception stops the sequence.
            if (exception.Message.Contains("Timeout"))
            {
                _ErweitereAktuelleFehlermeldungenUm("TimeOut " + meldung + exception.Message);
                return true;
            }

            _ErweitereAktuelleFehlermeldungenUm("Fehler " + meldung + exception.Message);
            return true;
        }

        private void _DefiniereZastStatements()
        {
            _DefiniereMySqlStatementsZurZast();
            _DefiniereMySqlStatementsZurZastMemGruppe();
        }

        private void _DefiniereMySqlStatementsZurZast()
        {
            _SqlAktualisiereZast = @"call dbo.ZastAktualisierung()";

            // The update procedure is looped before the insert procedure, and the loop treats the
            // scalar result of each as a count of rows.
            _SqlAktualisiereZastUpdate = @"call dbo.ZastAktualisierungUpdate()";
            _SqlAktualisiereZastInsert = @"call dbo.ZastAktualisierungInsert()";

            // Called before every round of the update and insert loops.
            _SqlAnalysiereZast = "call dbo.ZastTabellenAnalysieren()";
        }

        private void _DefiniereMySqlStatementsZurZastMemGruppe()
        {
            _SqlLeereZastmemgruppe = "TRUNCATE TABLE DBO.ZAST_MEM_GRUPPE";
            // The WHERE tests on WGZK and WKND drop the rows that the LEFT JOINs would keep
            // without a match. As a result, only groups linked to an existing customer are
            // inserted.
            _SqlFuelleZastmemgruppe = @"
INSERT INTO DBO.ZAST_MEM_GRUPPE (LIEFER_GLN,  KUND_GLN, KUND_NR)                
SELECT WGRP.WGRP_GLN AS LIEFER_GLN, WKND.WKND_ILN AS KUND_GLN, WKND.WKND_NR AS KUND_NR
  FROM DBO.WGRP LEFT JOIN DBO.WGZK ON WGRP.WGRP_GLN = WGZK.WGZK_WGRP_GLN
                LEFT JOIN DBO.WKND ON WGZK.WGZK_WKND_ILN = WKND.WKND_ILN
 WHERE WGRP.WGRP_GLN IS NOT NULL
   AND WKND.WKND_ILN IS NOT NULL
   AND WGZK.WGZK_WKND_ILN IS NOT NULL";
        }

        #endregion

    }

}
