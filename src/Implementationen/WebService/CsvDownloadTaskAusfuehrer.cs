/*
 * Task runner that performs the CSV import and logs its outcome. Exceptions from the import are
 * turned into a FehlerObjekt instead of propagating.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class CsvDownloadTaskAusfuehrer : ITaskAusfuehrer
  {
    private readonly ICsvImportierer _CsvImportierer;

    private FehlerObjekt _Fehler;
    /// <summary>
    /// Always reports true, however the import went.
    /// </summary>
    public bool ExportErfolgreich => true;

    public CsvDownloadTaskAusfuehrer() : this(new CsvImportierer())
    {
    }

    public CsvDownloadTaskAusfuehrer(ICsvImportierer csvImportierer)
    {
      _CsvImportierer = csvImportierer;
    }

    public void FuehreAus(Task task, ServerParameter parameter)
    {
      _Fehler = new FehlerObjekt();

      try
      {
        _Fehler = _CsvImportierer.Importiere(parameter);
      }
      catch (Exception e)
      {
        // Only the exception message is kept, with FehlerNummer.KeinFehler as the number.
        _Fehler = new FehlerObjekt(e.Message, null, FehlerNummer.KeinFehler);
      }

      _SchreibeLogeintrag(parameter);
    }

    private void _SchreibeLogeintrag(ServerParameter parameter)
    {
      if(_Fehler.HatFehler())
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, _Fehler.ToString(), parameter.UserId, nameof(CsvDownloadTaskAusfuehrer));
      }

      // This closing entry is written after every run, whether or not an error entry came before
      // it.
      LogSchreiber.SchreibeLogEintrag(LogLevel.Fine, "Der CsvDownload-Task wurde beendet.", parameter.UserId, nameof(CsvDownloadTaskAusfuehrer));
    }
  }
}
