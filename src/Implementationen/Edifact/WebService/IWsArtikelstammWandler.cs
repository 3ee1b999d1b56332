using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt die Positionen eines Artikels in seinen Artikelstamm des Webkatalogs.
    /// </summary>
    public interface IWsArtikelstammWandler
    {
        FehlerObjekt Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm);
    }
}
