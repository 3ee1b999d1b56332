/*
 * Runs the shop-window article import as a scheduled task. FuehreAus logs the start, lets a new
 * SchaufensterArtikelImportierer import for the given parameters, and then logs any returned error
 * text at Error level together with a closing Info entry.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen.Schaufenster;

namespace ElvoNex.Implementationen.WebService
{
  public class SchaufensterImportTaskAusfuehrer : ITaskAusfuehrer
  {
    #region ITaskAusfuehrer Members

    public bool ExportErfolgreich
    {
      // Always true, even when the import returned error text.
      get { return true; }
    }

    public void FuehreAus(Task task, ServerParameter parameter)
    {
      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterImport wird gestartet.", parameter.UserId,
                                      "SchaufensterImportTaskAusfuehrer");

      SchaufensterArtikelImportierer importierer = new SchaufensterArtikelImportierer();
      // A null or empty return value counts as a run without errors and produces only the closing
      // entry.
      string fehler = importierer.Importiere(parameter);
      _SchreibeLogeintrag(fehler, parameter);
    }

    #endregion ITaskAusfuehrer Members

    #region Private Members

    private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
    {
      if (!string.IsNullOrEmpty(fehler))
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehler, parameter.UserId, "SchaufensterImportTaskAusfuehrer");
      }

      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterImport wurde beendet.", parameter.UserId,
                                      "SchaufensterImportTaskAusfuehrer");
    }

    #endregion Private Members
  }
}
