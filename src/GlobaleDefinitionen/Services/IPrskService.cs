/*
 * WCF service contract for Prsk; it adds nothing to IServiceBasis<Prsk>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPrskService : IServiceBasis<Prsk>
    {
    }
}
