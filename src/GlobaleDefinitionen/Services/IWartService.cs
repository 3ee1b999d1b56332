/*
 * WCF service contract for Wart that adds a filtered list query, an update of access data for one
 * Wart key, and a lookup of all Wart for a set of EANs.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWartService : IServiceBasis<Wart>
    {
        [OperationContract]
        IList<Wart> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filterkriterium);

        [OperationContract]
        void AktualisiereZugriffsdaten(ServerParameter serverParameter, int keyWart);

        [OperationContract]
        IList<Wart> HoleAlleFuerEans(ServerParameter serverParameter, IEnumerable<string> artikelEans);
    }
}
