/*
 * Passes the stored procedure name and its six parameters to the generic SpAusfuehrer base, which
 * is typed with the showcase-update parameter and result classes. The three constructors differ
 * only in what they hand to the base: nothing, a database access, or a query executor.
 */
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff.WebService
{
    public class AusfuehrerSchaufensterAktualisierer : SpAusfuehrer<IBuchungsparameterSchaufensterAktualisierer, BuchungsergebnisSchaufensterAktualisierer>, IAusfuehrerSchaufensterAktualisierer
    {
        public AusfuehrerSchaufensterAktualisierer()
        {
        }

        public AusfuehrerSchaufensterAktualisierer(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerSchaufensterAktualisierer(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            // The name includes the dbo schema.
            _SpAufruf = "dbo.aktualisiere_schaufensterartikel";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterSchaufensterAktualisierer buchungsparameter)
        {
            // Each booking value becomes one named parameter. Modell goes through KuerzeAuf(50)
            // and Farbe through KuerzeAuf(30); the other four values go in unchanged.
            return new[]
            {
                _Abfrage.ErzeugeParameter("@herstellerGln", buchungsparameter.HerstellerGln),
                _Abfrage.ErzeugeParameter("@artikelnr", buchungsparameter.Artikelnr),
                _Abfrage.ErzeugeParameter("@ausfuehrung", buchungsparameter.Ausfuehrung),
                _Abfrage.ErzeugeParameter("@modell", buchungsparameter.Modell.KuerzeAuf(50)),
                _Abfrage.ErzeugeParameter("@farbe", buchungsparameter.Farbe.KuerzeAuf(30)),
                _Abfrage.ErzeugeParameter("@ean", buchungsparameter.Ean)
            };
        }
    }
}
