using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sitzung über einen eigenen <see cref="DbZugriff"/>. Nach dem Ende der Transaktion bleibt der
    /// Zugang benutzbar; jeder Befehl öffnet dann wieder eine eigene Verbindung.
    /// </summary>
    public class DbSession : IDbSession
    {
        private readonly string _Verbindungszeichenfolge;

        public DbSession(string verbindungszeichenfolge)
        {
            _Verbindungszeichenfolge = verbindungszeichenfolge;
        }

        public FehlerObjekt FuehreInTransaktionAus(Func<IDbZugriff, FehlerObjekt> arbeit)
        {
            var dbZugriff = new DbZugriff(_Verbindungszeichenfolge);
            dbZugriff.BeginneTransaktion();
            FehlerObjekt ergebnis;
            try
            {
                ergebnis = arbeit(dbZugriff);
            }
            catch
            {
                dbZugriff.BeendeTransaktion(false);
                throw;
            }
            dbZugriff.BeendeTransaktion(ergebnis == null || !ergebnis.HatFehler());
            return ergebnis;
        }
    }
}
