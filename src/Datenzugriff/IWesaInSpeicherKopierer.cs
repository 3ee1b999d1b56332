/*
 * Creates and copies WesaMem using a query executor set through SetAbfrage. Errors are returned
 * and are also kept in AktuelleFehlermeldungen.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWesaInSpeicherKopierer
    {
        FehlerObjekt ErstelleUndKopiereWesaMem(ServerParameter serverParameter);
        FehlerObjekt AktuelleFehlermeldungen { get; set; }
        void SetAbfrage(IAbfragenAusfuehrer abfragenAusfuehrer);
    }
}
