/*
 * Runs the Edifact import as a scheduled task. FuehreAus has a new EdiImportierer import every
 * open Edifact file for the given parameters. It then logs the returned error text, when there is
 * one, and always a closing entry, both at Info level.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class EdifactTaskAusfuehrer : ITaskAusfuehrer
  {
    #region ITaskAusfuehrer Members

    /// <summary>
    /// Returns true regardless of what the import returned, so errors show up only in the log.
    /// </summary>
    public bool ExportErfolgreich
    {
      get { return true; }
    }

    public void FuehreAus(Task task, ServerParameter parameter)
    {
      EdiImportierer edifactImporten = new EdiImportierer();
      string fehler = edifactImporten.ImportiereAlleOffenenEdifactDateien(parameter);
      _SchreibeLogeintrag(fehler, parameter);
    }

    #endregion ITaskAusfuehrer Members

    #region Private Members

    private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
    {
      if (!string.IsNullOrEmpty(fehler))
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, fehler, parameter.UserId, "EdifactTaskAusfuehrer");
      }

      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der Edifact-Task wurde beendet.", parameter.UserId,
                                      "EdifactTaskAusfuehrer");
    }

    #endregion Private Members
  }
}
