/*
 * WCF service contract for Waob; it adds nothing to IServiceBasis<Waob>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWaobService : IServiceBasis<Waob>
    {
    }
}
