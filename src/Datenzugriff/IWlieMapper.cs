/*
 * Extends the Wlie data mapper with a filtered supplier search whose result limit is passed as a
 * string. It also returns supplier lists for ECC fetching, either for one country or for all.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWlieMapper : IDatenMapper<Wlie>
    {
        IList<Wlie> HoleLieferantenSuchListe(ServerParameter serverParameter,
            IList<Filterkriterium> filterkriterien, string maxErgebnismenge);
        IList<Wlie> HoleLieferantenFuerEccAbruf(ServerParameter serverParameter, string land);
        IList<Wlie> HoleAlleLieferantenFuerEccAbruf(ServerParameter serverParameter);
    }
}
