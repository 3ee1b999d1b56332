/*
 * WCF service contract for Ligg; it adds nothing to IServiceBasis<Ligg>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface ILiggService : IServiceBasis<Ligg>
    {
    }
}
