/*
 * WCF service contract for Warm; it adds nothing to IServiceBasis<Warm>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWarmService : IServiceBasis<Warm>
    {
    }
}
