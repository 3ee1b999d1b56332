using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Implementationen.Edifact.Import;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Sortiment mit seinen Positionen; im Import Positionsservice der Sortimente.
    /// </summary>
    [ServiceContract]
    public interface IPricatSortPositionService : INachrichtenImportImplementation<PricatSortPosition>
    {
        [OperationContract]
        IList<PricatSortPosition> LadeFuer(ServerParameter parameter, Prsk kopf);
    }
}
