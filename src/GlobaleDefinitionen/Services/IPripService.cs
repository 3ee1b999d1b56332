/*
 * WCF service contract for Prip that adds a bulk status setter for a list of Prip and a query for
 * the highest Prip key under one Prik key.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Implementationen.Edifact;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IPripService : IServiceBasis<Prip>
    {
        [OperationContract]
        void SetzeStatus(ServerParameter parameter, List<Prip> artikelgroessen, EdifactDateiStatus status);

        [OperationContract]
        int HoleMaxPripKeyFuerEinenPrikKey(ServerParameter parameter, int keyPrik);
    }
}
