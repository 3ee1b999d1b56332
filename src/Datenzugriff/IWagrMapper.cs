/*
 * Extends the Wagr data mapper with two lookups driven by filter criteria. One returns KeyWart
 * values, and the other also includes EANs.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IWagrMapper : IDatenMapper<Wagr>
    {
        ObservableCollection<Wagr> HoleKeyWartFuer(IList<Filterkriterium> filterkriterien);
        ObservableCollection<Wagr> HoleKeyWartUndEanFuerFuer(IList<Filterkriterium> filterkriterien);
    }
}
