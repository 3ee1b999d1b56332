using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt die Positionen eines Sortiments in die Sortimentspositionen des Webkatalogs (wksp).
    /// </summary>
    public interface IWkspWandler
    {
        void Wandle(ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment);
    }
}
