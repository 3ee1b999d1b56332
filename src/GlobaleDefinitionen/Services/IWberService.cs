/*
 * WCF service contract for Wber that adds a permission update for one Prik, which reports its
 * outcome through FehlerObjekt.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWberService : IServiceBasis<Wber>
    {
        [OperationContract]
        FehlerObjekt AktualisiereBerechtigungen(ServerParameter parameter, Prik katalog);
    }
}
