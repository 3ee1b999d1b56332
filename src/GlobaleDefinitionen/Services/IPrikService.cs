/*
 * WCF service contract for Prik that adds to IServiceBasis<Prik> a lookup of the first active
 * catalogue and a status setter for one Prik.
 */
using System.ServiceModel;
using ElvoNex.Implementationen.Edifact;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrikService : IServiceBasis<Prik>
    {
        [OperationContract]
        Prik HoleErstenAktivenKatalogFuerBearbeitung(ServerParameter parameter);

        [OperationContract]
        void SetzeStatus(ServerParameter parameter, Prik katalog, EdifactDateiStatus status);
    }
}
