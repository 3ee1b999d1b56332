/*
 * WCF service contract for Prsp; it adds nothing to IServiceBasis<Prsp>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrspService : IServiceBasis<Prsp>
    {
    }
}
