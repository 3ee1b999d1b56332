/*
 * WCF service contract for Prim that adds one bulk operation: setting a single EdifactDateiStatus
 * on a whole list of Prim.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Implementationen.Edifact;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrimService : IServiceBasis<Prim>
    {
        [OperationContract]
        void SetzeStatus(ServerParameter parameter, List<Prim> details, EdifactDateiStatus status);
    }
}
