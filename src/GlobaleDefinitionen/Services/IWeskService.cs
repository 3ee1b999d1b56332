/*
 * WCF service contract for Wesk that adds LoescheAlle, which takes no filter or key.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWeskService : IServiceBasis<Wesk>
    {
        [OperationContract]
        void LoescheAlle(ServerParameter serverParameter);
    }
}
