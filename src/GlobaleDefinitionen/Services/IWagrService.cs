/*
 * WCF service contract for Wagr that adds a filtered lookup returning an ObservableCollection and
 * two per-EAN checks, one for deletion and one against it; none of these three operations takes a
 * ServerParameter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace GlobaleDefinitionen
{
    [ServiceContract]
    public interface IWagrService : IServiceBasis<Wagr>
    {
        /// <summary>Positionen des laufenden Imports, die gelöscht werden; nur im Prozess.</summary>
        IList<Prip> ZuLoeschendePositionen { get; set; }

        [OperationContract]
        ObservableCollection<Wagr> HoleKeyWartFuer(IList<Filterkriterium> filterkriterien);

        [OperationContract]
        bool PositionSollGeloeschtWerden(string ean);

        [OperationContract]
        bool PositionSollNichtGeloeschtWerden(string ean);
    }
}
