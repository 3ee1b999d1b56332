/*
 * WCF service contract for Walt; it adds nothing to IServiceBasis<Walt>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWaltService : IServiceBasis<Walt>
    {
    }
}
