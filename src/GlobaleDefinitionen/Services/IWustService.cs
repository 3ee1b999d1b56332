/*
 * WCF service contract for Wust; it adds nothing to IServiceBasis<Wust>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWustService : IServiceBasis<Wust>
    {
    }
}
