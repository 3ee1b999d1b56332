/*
 * WCF service contract for Wlie that adds two filtered searches, one capped by a maximum result
 * count passed as a string, and two supplier lists for ECC retrieval: one for all suppliers and
 * one by country. The two filtered searches take no ServerParameter.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWlieService : IServiceBasis<Wlie>
    {
        [OperationContract]
        IList<Wlie> HoleLieferantenSuchListe(IList<Filterkriterium> filterkriterien, string maxErgebnismenge);

        [OperationContract]
        IList<Wlie> HoleAlleFuer(IList<Filterkriterium> filterkriterien);

        [OperationContract]
        IList<Wlie> HoleLieferantenFuerEccAbruf(ServerParameter serverParameter, string land);

        [OperationContract]
        IList<Wlie> HoleAlleLieferantenFuerEccAbruf(ServerParameter serverParameter);
    }
}
