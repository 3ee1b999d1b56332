/*
 * Extends the Prop data mapper with steps that fill clearing fields for brand, season and size of
 * one catalog, addressed by its Prok key. It also adds loads of uncleared sizes and of a catalog's
 * articles, and a lookup of the highest Prop key in a catalog. The fill steps return their outcome
 * as a FehlerObjekt. Season has a second pass, and the cleared size field has a second and a third
 * pass.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IPropMapper : IDatenMapper<Prop>
    {
        FehlerObjekt FuelleClearingFeldHandelsmarke(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleClearingFeldSaison(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleClearingFeldSaisonZweiteDurchlauf(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleClearingFeldGroesse(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleFeldGroesseGecleart(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleFeldGroesseGecleartZweiteDurchlauf(ServerParameter serverParameter, int keyProk);
        FehlerObjekt FuelleFeldGroesseGecleartDurchlaufDrei(ServerParameter serverParameter, int keyProk);
        ObservableCollection<Prop> HolleAlleNichtGeclearteGroessen(ServerParameter serverParameter);
        IList<Prop> LadeArtikelFuerKatalog(ServerParameter serverParameter, int keyProk);
        int HoleMaxPropKeyFuerKatalog(ServerParameter serverParameter, int keyProk);
    }
}
