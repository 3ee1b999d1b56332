/*
 * WCF service contract for Waka that adds lookups of one catalogue article within a Wkat, creation
 * of a new keyed article, a bulk EK-set update, and list queries by filter or for display
 * components.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWakaService : IServiceBasis<Waka>
    {
        /// <summary>
        /// WCF operation names must be unique, so the two HoleKatalogartikelFuer overloads are
        /// published as HoleKatalogartikelFuerEan (supplier GLN and EAN) and
        /// HoleKatalogartikelFuerWart (Wart key).
        /// </summary>
        [OperationContract(Name = "HoleKatalogartikelFuerEan")]
        Waka HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, string glnLieferant, string ean);

        [OperationContract(Name = "HoleKatalogartikelFuerWart")]
        Waka HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, int keyWart);

        [OperationContract]
        Waka ErzeugeEinenNeuenKatalogartikelMitSchluessel(ServerParameter parameter, int keyWkat);

        [OperationContract]
        FehlerObjekt AktualisiereAlleEkSetWerte(ServerParameter serverParameter);

        [OperationContract]
        IList<Waka> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filter);

        [OperationContract]
        IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka);
    }
}
