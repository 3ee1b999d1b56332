using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.WebService
{
    /// <summary>
    /// Lädt die Sortimente eines Katalogs und überträgt sie in den Webkatalog.
    /// </summary>
    public interface IWsSortimentAufbereiter
    {
        FehlerObjekt LadeSortimente(ServerParameter parameter, Prik katalog);

        FehlerObjekt UebernehmeSortiment(Wkat wsKatalog);
    }
}
