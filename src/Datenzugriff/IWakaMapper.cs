/*
 * Extends the Waka data mapper with catalog article lookups by catalog key plus either an EAN or a
 * Wart key. It also offers a bulk update of all EK set values, picture name lists for filter
 * criteria, and display components of one catalog article. An IWesaInSpeicherKopierer is attached
 * through a settable property.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWakaMapper : IDatenMapper<Waka>
    {
        IList<Waka> HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, string ean);
        IList<Waka> HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, int keyWart);
        FehlerObjekt AktualisiereAlleEkSetWerte(ServerParameter serverParameter);
        IList<Waka> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        IWesaInSpeicherKopierer WesaInSpeicher { get; set; }
        IList<Waka> HoleDisplaykomponentenFuer(ServerParameter serverParameter, int keyWkat, int keyWaka);
    }
}
