/*
 * WCF service contract for Wknd that adds HoleEccKunden, a list query with no filter argument.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkndService : IServiceBasis<Wknd>
    {
        [OperationContract]
        IList<Wknd> HoleEccKunden(ServerParameter serverParameter);
    }
}
