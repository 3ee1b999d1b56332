/*
 * WCF service contract for Prss; it adds nothing to IServiceBasis<Prss>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrssService : IServiceBasis<Prss>
    {
    }
}
