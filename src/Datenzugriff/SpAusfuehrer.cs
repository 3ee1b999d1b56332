/*
 * Runs one stored procedure through an IAbfragenAusfuehrer and reports failure inside a fresh
 * result object instead of throwing. Derived classes supply the call text through _SetzeSpAufruf
 * and build the parameters for each call through _ErzeugeParameter. The parameterless constructors
 * chain down to the one that takes the executor.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt eine gespeicherte Prozedur aus. Die Ableitung nennt die Prozedur und baut ihre
    /// Parameter; ein Fehler der Prozedur landet in <see cref="IBuchungsergebnis.Buchungsfehler"/>.
    /// </summary>
    public abstract class SpAusfuehrer<TParameter, TErgebnis> where TErgebnis : IBuchungsergebnis, new()
    {
        protected IAbfragenAusfuehrer _Abfrage;
        protected string _SpAufruf;

        protected SpAusfuehrer()
            : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        protected SpAusfuehrer(IDbZugriff dbZugriff)
            : this(new AbfragenAusfuehrer(dbZugriff))
        {
        }

        protected SpAusfuehrer(IAbfragenAusfuehrer abfrage)
        {
            _Abfrage = abfrage;
            // The derived override runs before the derived constructor body, so setting _SpAufruf
            // must not depend on state set there.
            _SetzeSpAufruf();
        }

        protected abstract void _SetzeSpAufruf();

        protected abstract IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, TParameter parameter);

        public TErgebnis Execute(ServerParameter serverParameter, TParameter parameter)
        {
            // Buchungsfehler is never null in a returned result; it stays empty unless building
            // the parameters or executing the statement threw.
            var ergebnis = new TErgebnis { Buchungsfehler = new FehlerObjekt() };
            try
            {
                _Abfrage.FuehreStatementAus(serverParameter, _SpAufruf, _ErzeugeParameter(serverParameter, parameter), CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                ergebnis.Buchungsfehler.Add(ex.Message);
            }
            return ergebnis;
        }
    }
}
