/*
 * WCF service contract for Wkpr; it adds nothing to IServiceBasis<Wkpr>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkprService : IServiceBasis<Wkpr>
    {
    }
}
