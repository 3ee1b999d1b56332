/*
 * Drives the CSV import. The download step fetches a file, the reader turns it into CsvPripZeile
 * rows and the saver stores them. On success, the local file is renamed to .OLD. Each step runs
 * only when the earlier ones reported no error, and all errors are collected into one
 * FehlerObjekt. Any exception is logged and returned as a FehlerObjekt rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GlobaleDefinitionen;
using ElvoNex.Implementationen.WebService.CsvImport;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class CsvImportierer : ICsvImportierer
  {
    private readonly ICsvDownloadAufbereiter _CsvDownloadAufbereiter;
    private readonly ICsvDateiEinleser _CsvDateiEinleser;
    private readonly ICsvPripZeilenSpeicherer _CsvPripZeilenSpeicherer;
    private readonly IDateiBasisOperationen _DateiBasisOperationen;
    private IList<CsvPripZeile> _PripZeilen;

    public CsvImportierer() : this(new CsvDownloadAufbereiter(), new CsvDateiEinleser(), new CsvPripZeilenSpeicherer(), new DateiBasisOperationen())
    {
    }

    public CsvImportierer(ICsvDownloadAufbereiter csvDownloadAufbereiter, ICsvDateiEinleser csvDateiEinleser, ICsvPripZeilenSpeicherer csvPripZeilenSpeicherer, IDateiBasisOperationen dateiBasisOperationen)
    {
      _CsvDownloadAufbereiter = csvDownloadAufbereiter;
      _CsvDateiEinleser = csvDateiEinleser;
      _CsvPripZeilenSpeicherer = csvPripZeilenSpeicherer;
      _DateiBasisOperationen = dateiBasisOperationen;
    }

    public FehlerObjekt Importiere(ServerParameter parameter)
    {
      var result = new FehlerObjekt();

      try
      {
        result.AddRange(_CsvDownloadAufbereiter.Download(parameter));

        // A failed download stops here, so a file name left over from an earlier download is never
        // imported.
        if (result.HatFehler()) return result;

        result.AddRange(_ImportiereFuer(parameter, _CsvDownloadAufbereiter.Dateiname));

        // Renaming needs both an error-free save and a file name; when no file was downloaded,
        // nothing is renamed.
        if(!result.HatFehler() && !string.IsNullOrWhiteSpace(_CsvDownloadAufbereiter.Dateiname))
        {
          var umbenennungsErgebnis = _BenenneDateiUm();

          if (umbenennungsErgebnis.HatFehler())
          {
            result.AddRange(umbenennungsErgebnis);
          }
        }
      }
      catch (Exception e)
      {
        LogSchreiber.SchreibeException(e, parameter.UserId, "IPOS");
        // The full exception text, including the stack trace, becomes the error message.
        return new FehlerObjekt(e.ToString(), null, FehlerNummer.KeinFehler);
      }

      return result;
    }

    private FehlerObjekt _BenenneDateiUm()
    {
      try
      {
        FileInfo aktuellerPfad = new FileInfo(_CsvDownloadAufbereiter.Dateiname);
        var neuerDateiname = string.Empty;

        // Example: "prip.txt" becomes "prip.OLD", and a name without an extension such as "prip"
        // also becomes "prip.OLD".
        if (string.IsNullOrWhiteSpace(aktuellerPfad.Extension))
        {
          neuerDateiname = aktuellerPfad.Name + ".OLD";
        }
        else
        {
          neuerDateiname = aktuellerPfad.Name.Replace(aktuellerPfad.Extension, ".OLD");
        }

        // The file stays in its directory; a null DirectoryName falls back to an empty string,
        // which makes the target a bare file name.
        _DateiBasisOperationen.DateiVerschieben(_CsvDownloadAufbereiter.Dateiname, Path.Combine(aktuellerPfad.DirectoryName ?? string.Empty, neuerDateiname));
      }
      catch (Exception exception)
      {
        // A failed move is reported rather than thrown, so Importiere can add it to the other
        // results.
        return new FehlerObjekt(exception.ToString(), null, FehlerNummer.KeinFehler);
      }

      return new FehlerObjekt();
    }

    private FehlerObjekt _ImportiereFuer(ServerParameter parameter, string dateiname)
    {
      // An empty name, e.g. when no file was downloaded, yields an empty result without reading or
      // saving anything.
      if(string.IsNullOrEmpty(dateiname)) return new FehlerObjekt();
      _PripZeilen = _CsvDateiEinleser.LiesAus(dateiname);
      return _CsvPripZeilenSpeicherer.Speichere(parameter, _PripZeilen, dateiname);
    }
  }
}
