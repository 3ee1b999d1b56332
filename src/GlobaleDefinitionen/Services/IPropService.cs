/*
 * WCF service contract for Prop that adds loading all Prop under one Prok key and fetching the
 * highest Prop key for that key.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPropService : IServiceBasis<Prop>
    {
        [OperationContract]
        IList<Prop> LadeArtikelFuerKatalog(ServerParameter parameter, int keyProk);

        [OperationContract]
        int HoleMaxPropKeyFuerKatalog(ServerParameter serverParameter, int keyProk);
    }
}
