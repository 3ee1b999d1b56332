/*
 * WCF contract outside IServiceBasis, offering only HoleAlle for Eccl items.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IEcclService
    {
        [OperationContract]
        ObservableCollection<Eccl> HoleAlle(ServerParameter serverParameter);
    }
}
