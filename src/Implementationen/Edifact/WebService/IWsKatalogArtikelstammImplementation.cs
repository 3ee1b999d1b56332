using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Artikelstamm des Webkatalogs: Laden mit allen Teilen, Prüfen und Speichern in einer
    /// Transaktion, Anlegen oder Aktualisieren des Webkatalogs aus einem Katalogkopf.
    /// </summary>
    public interface IWsKatalogArtikelstammImplementation
    {
        IList<Prip> ZuLoeschendePositionen { get; set; }

        WsKatalogArtikelstamm LadeFuer(ServerParameter parameter, Wkat wsKatalog, IList<Prip> pos);

        FehlerObjekt Speichere(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm);

        FehlerObjekt PruefeUndSpeichere(ServerParameter parameter, Wkat wsKatalog, WsKatalogArtikelstamm wsKatalogArtikelstamm);

        Wkat AktualisiereWsKatalog(ServerParameter parameter, Prik prik);
    }
}
