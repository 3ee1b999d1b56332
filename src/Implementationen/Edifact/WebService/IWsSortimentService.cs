using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Laden und Speichern eines Sortiments des Webkatalogs mit seinen Positionen.
    /// </summary>
    public interface IWsSortimentService
    {
        WsSortiment LadeFuer(ServerParameter parameter, Waka katalogArtikel, string sortimentsEan);

        FehlerObjekt Speichere(ServerParameter parameter, WsSortiment wsSportiment);
    }
}
