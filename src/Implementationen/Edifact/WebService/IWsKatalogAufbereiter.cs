using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Überträgt einen Katalog (prik) in den Artikelstamm des Webkatalogs.
    /// </summary>
    public interface IWsKatalogAufbereiter
    {
        /// <summary>Der Webkatalog des zuletzt übertragenen Katalogs.</summary>
        Wkat WsKatalog { get; }

        FehlerObjekt AktualisiereArtikelstamm(ServerParameter parameter, Prik katalog);
    }
}
