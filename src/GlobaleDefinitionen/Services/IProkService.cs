/*
 * WCF service contract for Prok; it adds nothing to IServiceBasis<Prok>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IProkService : IServiceBasis<Prok>
    {
    }
}
