/*
 * WCF service contract for Prdp; it adds nothing to IServiceBasis<Prdp>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrdpService : IServiceBasis<Prdp>
    {
    }
}
