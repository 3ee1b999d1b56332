/*
 * Runs the EK-set import as a scheduled task. FuehreAus builds an EkSetVerarbeiter over a
 * WftpFtpKonfiguration and has it process the EK sets for the given parameters. Any returned error
 * text is logged at Error level, followed by an Info entry that the task has ended.
 */
using ElvoNex.Implementationen.WebService.FTP;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class EkSetImportTaskAusfuehrer : ITaskAusfuehrer
  {
    #region ITaskAusfuehrer Members

    /// <summary>
    /// Fixed at true, so a failed EK-set run cannot be seen through this property.
    /// </summary>
    public bool ExportErfolgreich
    {
      get { return true; }
    }

    public void FuehreAus(Task task, ServerParameter parameter)
    {
      EkSetVerarbeiter ekSetVerarbeiter = new EkSetVerarbeiter(new WftpFtpKonfiguration());
      string fehler = ekSetVerarbeiter.VerarbeiteEkSets(parameter);
      _SchreibeLogeintrag(fehler, parameter);
    }

    #endregion ITaskAusfuehrer Members

    #region Private Members

    private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
    {
      if (!string.IsNullOrEmpty(fehler))
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehler, parameter.UserId, "EkSetImportTaskAusfuehrer");
      }

      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der EkSetImport-Task wurde beendet.", parameter.UserId,
                                      "EkSetImportTaskAusfuehrer");
    }

    #endregion Private Members
  }
}
