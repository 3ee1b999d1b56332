/*
 * WCF service contract for Wksp that adds listing all Wksp for one Wksk key.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkspService : IServiceBasis<Wksp>
    {
        [OperationContract]
        IList<Wksp> HolePositionenFuer(ServerParameter parameter, int keyWksk);
    }
}
