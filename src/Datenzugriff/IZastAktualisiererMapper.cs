/*
 * Refreshes Zast and its memory table using an executor set through SetAbfrage and a settable
 * IWesaInSpeicherKopierer. Both refresh methods report their outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IZastAktualisiererMapper : IDatenMapper<Zast>
    {
        IWesaInSpeicherKopierer WesaInSpeicher { get; set; }
        FehlerObjekt AktualisiereZast(ServerParameter serverParameter);
        FehlerObjekt AktualisiereZastMemTabelle(ServerParameter serverParameter);
        void SetAbfrage(IAbfragenAusfuehrer abfrage);
    }
}
