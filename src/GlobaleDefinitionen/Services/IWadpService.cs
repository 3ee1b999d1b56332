/*
 * WCF service contract for Wadp; it adds nothing to IServiceBasis<Wadp>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWadpService : IServiceBasis<Wadp>
    {
    }
}
