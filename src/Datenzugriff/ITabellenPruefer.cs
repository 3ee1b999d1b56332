/*
 * Checks a named table's size or whether it is empty, using a query executor set through
 * SetAbfrage. Results come back as a FehlerObjekt and are also readable through TabelleIstLeer and
 * AktuelleFehlermeldungen.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITabellenPruefer
    {
        FehlerObjekt AktuelleFehlermeldungen { get; set; }
        bool TabelleIstLeer { get; }
        void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer);
        FehlerObjekt PruefeTabellenGroesse(ServerParameter serverParameter, string tabelle);
        FehlerObjekt IstDieTabelleLeer(ServerParameter serverParameter, string tabelle);
    }
}
