/*
 * WCF service contract for Wkli; it adds nothing to IServiceBasis<Wkli>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkliService : IServiceBasis<Wkli>
    {
    }
}
