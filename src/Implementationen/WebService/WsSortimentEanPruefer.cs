/*
 * Decides whether sortiment positions form a container unit. It looks up the positions' EANs in
 * Wagr records through one SelectIn filter on wagr_ean_bereinigt. The lookup service is injected,
 * and it defaults to WagrImplementation.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
  public class WsSortimentEanPruefer : IWsSortimentEanPruefer
  {
    #region Private Felder

    private readonly IWagrService _WagrService;

    #endregion

    public WsSortimentEanPruefer() : this(new WagrImplementation())
    {
    }

    public WsSortimentEanPruefer(IWagrService wagrService)
    {
      _WagrService = wagrService;
    }

    /// <summary>
    /// Besteht die Sortimentsposition aus einem Gebinde (Display, Shelfready, Festarket)?
    /// </summary>
    /// <param name="parameter">Serverparameter.</param>
    /// <param name="positionen">Die Sortimentspositionen.</param>
    /// <returns>True = Gebinde.</returns>
    public bool IstGebinde(ServerParameter parameter, IList<Prsp> positionen)
    {
      // Without positions there is nothing to check, which counts as not a container unit.
      if (!positionen.Any())
      {
        return false;
      }
      var wagren = _WagrService.HoleAlleFuerFilter(parameter, _ErstelleWagrFilter(positionen));
      // False is returned only when exactly one record per position comes back and all of them
      // share one wagr_key_wart. Example: three positions with three records under one key give
      // false. The same records under two keys, or only two records, give true.
      if (wagren.Any() && wagren.Count() == positionen.Count())
      {
        return wagren.Select(x => x.wagr_key_wart).Distinct().Count() != 1;
      }
      // No match, or a count that differs from the number of positions, counts as a container
      // unit.
      return true;
    }
    #region Private Methoden
    private IList<Filterkriterium> _ErstelleWagrFilter(IEnumerable<Prsp> positionen)
    {
      var filterkriterium = new Filterkriterium
      {
        Filtertyp = Filtertyp.UndFilter,
        Operator = Operator.SelectIn,
        Tabellenfeld = "wagr_ean_bereinigt",
        Wert = string.Join(", ", positionen.Select(x => "'" + _MaskiereHochkommas(x.prsp_ean_position.EntferneFuehrendeNullen()) + "'"))
      };
      return new List<Filterkriterium> { filterkriterium };
    }

    private static string _MaskiereHochkommas(string wert)
    {
      // Doubles single quotes so that a quote inside a value cannot end the quoted literal. Null
      // is passed through unchanged.
      return wert == null ? null : wert.Replace("'", "''");
    }
    #endregion
  }
}
