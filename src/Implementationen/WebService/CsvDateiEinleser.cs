/*
 * Reads a CSV file into CsvPripZeile rows through an exchangeable ICsvDateiZerleger and drops a
 * leading header row if one is present. A parsing failure, a null result or an empty result yields
 * an empty list, so callers never receive null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class CsvDateiEinleser : ICsvDateiEinleser
  {
    private readonly ICsvDateiZerleger<CsvPripZeile> _DateiZerleger;

    private List<CsvPripZeile> _Liste;

    public CsvDateiEinleser() : this(new CsvDateiZerleger<CsvPripZeile>())
    {
    }

    public CsvDateiEinleser(ICsvDateiZerleger<CsvPripZeile> dateiZerleger)
    {
      _DateiZerleger = dateiZerleger;
    }

    public IList<CsvPripZeile> LiesAus(string dateiname)
    {
      _LiesDateiInListeAus(dateiname);

      if (_SindKeineDatenVorhanden())
      {
        return _LeereListe();
      }

      _EntferneDieHeader();

      return _Liste;
    }

    private static List<CsvPripZeile> _LeereListe()
    {
      return new List<CsvPripZeile>();
    }

    private bool _SindKeineDatenVorhanden()
    {
      return _Liste == null || !_Liste.Any();
    }

    private void _EntferneDieHeader()
    {
      var header = _Liste.First();
      // Only the first row is checked, and it counts as a header when both fields hold their own
      // column names, e.g. prip_marke = "prip_marke".
      if (header.prip_marke == "prip_marke" && header.prip_mwst_proz == "prip_mwst_proz")
      {
        _Liste.Remove(header);
      }
    }

    private void _LiesDateiInListeAus(string dateiname)
    {
      try
      {
        _Liste = _DateiZerleger.Zerlege(dateiname);
      }
      catch (Exception)
      {
        // Every exception from the parser is swallowed here, so the caller sees the same empty
        // list as for an empty file.
        _Liste = new List<CsvPripZeile>();
      }
    }
  }
}
