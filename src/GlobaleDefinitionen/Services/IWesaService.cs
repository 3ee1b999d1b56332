/*
 * WCF service contract for Wesa that adds LoescheAlle, which takes no filter or key.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWesaService : IServiceBasis<Wesa>
    {
        [OperationContract]
        void LoescheAlle(ServerParameter serverParameter);
    }
}
