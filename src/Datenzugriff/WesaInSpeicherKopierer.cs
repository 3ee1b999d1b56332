/*
 * Rebuilds dbo.wesa_mem, a MySQL table using ENGINE=Memory, as a copy of five columns of dbo.wesa.
 * Both constructors build the three SQL texts once. ErstelleUndKopiereWesaMem then runs them in
 * the order drop, create, copy through the shared IAbfragenAusfuehrer and stops at the first step
 * that throws. Each step reads _ServerParameter, which the public method stores before any step
 * runs. A failing step logs the exception and adds a message to AktuelleFehlermeldungen.
 */
#region

using System;
using System.Data;
using System.IO;
using GlobaleDefinitionen;

#endregion

namespace ElvoNex.Datenzugriff
{
    public class WesaInSpeicherKopierer : IWesaInSpeicherKopierer
    {
        protected string _SqlLoescheWesaMem;
        protected string _SqlErstelleWesaMem;
        protected string _SqlKopiereDatenVonWesaNachWesaMem;
        /// <summary>
        /// Set by _PruefeServerParameter and read by every step for execution and logging, so it
        /// must be set before a step runs.
        /// </summary>
        protected ServerParameter _ServerParameter;
        protected internal IAbfragenAusfuehrer _Abfrage;

        public FehlerObjekt AktuelleFehlermeldungen { get; set; }

        public WesaInSpeicherKopierer() : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        public WesaInSpeicherKopierer(IDbZugriff dbZugriff)
        {
            _Initialisiere(dbZugriff);
        }

        /// <summary>
        /// Replaces the executor that _Initialisiere created, and later steps run through it. There
        /// is no null check, so with null each step throws inside its try and is reported as a step
        /// error.
        /// </summary>
        public void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            _Abfrage = abfragenAusfuehrer;
        }

        protected void _Initialisiere(IDbZugriff dbZugriff)
        {
            _Abfrage = new AbfragenAusfuehrer(dbZugriff);
            _DefiniereSqlStatements();
        }

        protected void _DefiniereSqlStatements()
        {
            // IF EXISTS lets the drop succeed on the first run, when no copy exists yet.
            _SqlLoescheWesaMem = "DROP TABLE IF EXISTS dbo.wesa_mem";

            // Because of the four-column primary key, the copy fails when dbo.wesa holds two rows
            // with equal katalognr, artikelnr, gln_lieferant and ekset.
            _SqlErstelleWesaMem = @"
CREATE TABLE dbo.wesa_mem (
    wesa_gln_lieferant VARCHAR(16) NOT NULL COLLATE 'utf8_general_ci',
    wesa_katalognr VARCHAR(30) NOT NULL COLLATE 'utf8_general_ci',
    wesa_artikelnr VARCHAR(30) NOT NULL COLLATE 'utf8_general_ci',
    wesa_ekset VARCHAR(11) NOT NULL COLLATE 'utf8_general_ci',
    wesa_typ VARCHAR(11) NOT NULL COLLATE 'utf8_general_ci',
   PRIMARY KEY (wesa_katalognr, wesa_artikelnr, wesa_gln_lieferant, wesa_ekset),
   INDEX Zastfuellen (wesa_artikelnr, wesa_katalognr, wesa_gln_lieferant)
)
COLLATE='latin1_german1_ci'
ENGINE=Memory";

            _SqlKopiereDatenVonWesaNachWesaMem = @"
INSERT INTO dbo.wesa_mem (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ)
                   SELECT wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ FROM dbo.wesa
";
        }

        protected void _ErweitereAktuelleFehlermeldungenUm(string fehlermeldung)
        {
            if (AktuelleFehlermeldungen == null)
            {
                AktuelleFehlermeldungen = new FehlerObjekt();
            }
            AktuelleFehlermeldungen.Add(new Fehler { Fehlermeldung = fehlermeldung });
        }

        protected virtual void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }

        public FehlerObjekt ErstelleUndKopiereWesaMem(ServerParameter serverParameter)
        {
            // Validation and the MsSql check throw instead of collecting errors. They run before
            // the reset, so after such an exception AktuelleFehlermeldungen still holds the
            // previous call's messages.
            _PruefeServerParameter(serverParameter);
            _PruefDbVerbindung();
            AktuelleFehlermeldungen = null;

            // The drop must come first, because the CREATE TABLE has no IF NOT EXISTS and fails
            // while the table exists. The create must come before the copy. A call collects at
            // most one message.
            if (_IstDasLoescheWesaMemFehlgeschlagen())
            {
                return AktuelleFehlermeldungen;
            }
            if (_IstDasErstelleWesaMemFehlgeschlagen())
            {
                return AktuelleFehlermeldungen;
            }
            if (_IstDasKopiereDatenVonWesaNachWesaMemFehlgeschlagen())
            {
                return AktuelleFehlermeldungen;
            }
            // On success AktuelleFehlermeldungen is still null, so a new empty FehlerObjekt is
            // returned in its place.
            return new FehlerObjekt();
        }

        private static void _PruefDbVerbindung()
        {
            // Only MsSql is rejected; every other connection type reaches the MySQL-specific
            // statements.
            if (Anwendungsdaten.DbVerbindung == DatenbankVerbindung.MsSql)
            {
                throw new InvalidDataException("Zusätzliche Statements sind nur für MySql definiert im WesaInSpeicherKopierer!");
            }
        }

        private bool _IstDasKopiereDatenVonWesaNachWesaMemFehlgeschlagen()
        {
            IDataParameter[] parameter = null;
            try
            {
                _Abfrage.FuehreStatementAus(_ServerParameter, _SqlKopiereDatenVonWesaNachWesaMem, parameter, CommandType.Text);
                return false;
            }
            catch (Exception ex)
            {
                // The exception is logged and then swallowed. Its message is appended directly
                // after the fixed German text with no separator.
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                _ErweitereAktuelleFehlermeldungenUm("Fehler beim Kopieren der Datensätze in die Wesa_Mem." + ex.Message);
                return true;
            }
        }

        private bool _IstDasErstelleWesaMemFehlgeschlagen()
        {
            IDataParameter[] parameter = null;
            try
            {
                _Abfrage.FuehreStatementAus(_ServerParameter, _SqlErstelleWesaMem, parameter, CommandType.Text);
                return false;
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                _ErweitereAktuelleFehlermeldungenUm("Fehler beim Erstellen der Wesa_Mem." + ex.Message);
                return true;
            }
        }

        private bool _IstDasLoescheWesaMemFehlgeschlagen()
        {
            IDataParameter[] parameter = null;
            try
            {
                _Abfrage.FuehreStatementAus(_ServerParameter, _SqlLoescheWesaMem, parameter, CommandType.Text);
                return false;
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                _ErweitereAktuelleFehlermeldungenUm("Fehler beim Löschen der Wesa_Mem." + ex.Message);
                return true;
            }
        }
    }
}
