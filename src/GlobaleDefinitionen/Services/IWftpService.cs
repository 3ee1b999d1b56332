/*
 * WCF service contract for Wftp; it adds nothing to IServiceBasis<Wftp>.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWftpService : IServiceBasis<Wftp>
    {
    }
}
