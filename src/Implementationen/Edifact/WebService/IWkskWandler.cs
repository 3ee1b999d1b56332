using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt den Kopf eines Sortiments in den Sortimentskopf des Webkatalogs (wksk).
    /// </summary>
    public interface IWkskWandler
    {
        void Wandle(ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment);
    }
}
