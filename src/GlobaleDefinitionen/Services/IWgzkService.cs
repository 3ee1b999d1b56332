/*
 * WCF service contract for Wgzk; it adds nothing to IServiceBasis<Wgzk>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWgzkService : IServiceBasis<Wgzk>
    {
    }
}
