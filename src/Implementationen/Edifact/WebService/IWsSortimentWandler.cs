using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt ein Sortiment eines Katalogs in ein Sortiment des Webkatalogs.
    /// </summary>
    public interface IWsSortimentWandler
    {
        FehlerObjekt Wandle(ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment);
    }
}
