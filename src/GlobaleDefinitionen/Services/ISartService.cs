/*
 * WCF service contract for Sart that adds AktualisiereArtikelSchluessel, which takes only a
 * ServerParameter.
 */
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface ISartService : IServiceBasis<Sart>
    {
        [OperationContract]
        void AktualisiereArtikelSchluessel(ServerParameter parameter);
    }
}
