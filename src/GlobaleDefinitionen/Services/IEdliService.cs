/*
 * Adds to IServiceBasis<Edli> entry creation from file name and date, and a first-record lookup by
 * status byte.
 */
using System;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IEdliService : IServiceBasis<Edli>
    {
        [OperationContract]
        void ErzeugeEintragFuer(ServerParameter serverParameter, string dateiname, DateTime datum);

        [OperationContract]
        Edli HoleErstenDatensatzFuer(ServerParameter serverParameter, byte status);
    }
}
