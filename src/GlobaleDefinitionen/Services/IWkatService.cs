/*
 * WCF service contract for Wkat; it adds nothing to IServiceBasis<Wkat>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkatService : IServiceBasis<Wkat>
    {
    }
}
