/*
 * WCF service contract for Wksk that adds a lookup of one Wksk by Wkat, Wart and Waka key plus a
 * sortiment EAN.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWkskService : IServiceBasis<Wksk>
    {
        [OperationContract]
        Wksk HoleSortimentFuer(ServerParameter parameter, int keyWkat, int keyWart, int keyWaka, string sortimentEan);
    }
}
