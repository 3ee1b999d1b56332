/*
 * Extends the Wber data mapper with a query for the customers authorized for a catalog.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IWberMapper : IDatenMapper<Wber>
    {
        IList<Wber> HoleKundenMitBerechtigung(ServerParameter parameter, Prik katalog);
    }
}
