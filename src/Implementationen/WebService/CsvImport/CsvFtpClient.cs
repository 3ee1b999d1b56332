/*
 * FTP client variant for the CSV import that keeps only the newest file from a server listing. The
 * base class stores that file locally. The other files are only deleted from the server, and only
 * when the configuration allows deletion.
 */
using System.Collections.Generic;
using System.Linq;
using Implementationen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
  public class CsvFtpClient : ElvoNex.FTP.FtpClient
  {
    public CsvFtpClient(ElvoNex.FTP.IFtpKonfiguration konfiguration, IDateiBasisOperationen dateiBasisOperationen) : base(konfiguration, dateiBasisOperationen)
    {
    }

    protected override void _SpeichereDateienUndLoescheVonServer(IList<string> dateiNamenListe)
    {
      // A null or empty listing ends here without touching the server.
      if (!_PruefeDateinamen(dateiNamenListe)) return;

      // "Newest" means the greatest name in descending string order; for example, of "prip_02.txt"
      // and "prip_10.txt", the latter is picked.
      var aktuellsteDatei = _ErmittleAktuellsteDateiAus(dateiNamenListe);

      _SpeichereDateiUndLoescheVonServer(aktuellsteDatei);

      foreach (var dateiname in dateiNamenListe)
      {
        // The chosen file is skipped here because the call above already handles it.
        if (_Konfiguration.DateiLoeschen() && !dateiname.Equals(aktuellsteDatei))
        {
          _LoescheDateiVonFtpServer(new System.Uri(_Konfiguration.BaseUri(), dateiname));
        }
      }
    }

    private string _ErmittleAktuellsteDateiAus(IEnumerable<string> dateiNamenListe)
    {
      return dateiNamenListe.OrderByDescending(d => d).FirstOrDefault();
    }

    private bool _PruefeDateinamen(IEnumerable<string> dateiNamenListe)
    {
      return dateiNamenListe != null && dateiNamenListe.Any();
    }
  }
}
