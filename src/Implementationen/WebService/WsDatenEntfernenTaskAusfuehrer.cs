/*
 * Runs the removal of web service data as a task and writes start and end entries to the log. The
 * entity that performs the removal is injected, and it defaults to WsDatenEntferner. It returns a
 * message whose emptiness means success. An exception is turned into that message, and both the
 * final log entry and ExportErfolgreich are derived from it.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class WsDatenEntfernenTaskAusfuehrer : ITaskAusfuehrer
  {
    #region Private Felder

    private readonly IWsDatenEntferner _WsDatenEntferner;
    /// <summary>
    /// Per-run state set in FuehreAus and read by the later private steps.
    /// </summary>
    private ServerParameter _Parameter;
    /// <summary>
    /// Either the remover's returned message or the exception text from the latest run.
    /// </summary>
    private string _Meldung;

    #endregion

    public WsDatenEntfernenTaskAusfuehrer() : this(new WsDatenEntferner())
    {
    }

    public WsDatenEntfernenTaskAusfuehrer(IWsDatenEntferner wsDatenEntferner)
    {
      _WsDatenEntferner = wsDatenEntferner;
    }

    #region Implementation ITaskAusfuehrer

    /// <summary>
    /// Wurde der Export erfolgreich durchgefuehrt.
    /// </summary>
    public bool ExportErfolgreich { get; private set; }

    /// <summary>
    /// Der Datenexport wird ausgefuehrt.
    /// </summary>
    /// <param name="task">Der Task durch den der Export aufgerufen wurde.</param>
    /// <param name="parameter">Ein weiteres Parameterobjekt zur Uebergabe von Benutzerdaten.</param>
    public void FuehreAus(Task task, ServerParameter parameter)
    {
      _UebernehmeServerParameter(parameter);
      LogSchreiber.SchreibeLogEintrag(LogLevel.Info,
        "Webservice-Daten entfernen wurde gestartet.",
        parameter.UserId, "WsDatenEntfernenTaskAusfuehrer");
      try
      {
        // Both the normal and the exception path assign _Meldung, so a value left over from an
        // earlier run is never read.
        _Loesche();
      }
      catch (Exception fehler)
      {
        _Meldung = fehler.ToString();
      }
      // These two calls must follow the try block, because both read _Meldung.
      _SchreibeLogeintrag();
      _ErmittleExportErfolgreich();
    }
    #endregion

    #region Private Methoden

    private void _UebernehmeServerParameter(ServerParameter parameter)
    {
      _Parameter = parameter;
    }

    private void _Loesche()
    {
      _Meldung = _WsDatenEntferner.Loesche(_Parameter);
    }

    private void _SchreibeLogeintrag()
    {
      // An empty message logs a normal end, while any text is logged as an error.
      if (string.IsNullOrEmpty(_Meldung))
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info,
          "Webservice-Daten entfernen wurde beendet.",
          _Parameter.UserId, "WsDatenEntfernenTaskAusfuehrer");
        return;
      }
      LogSchreiber.SchreibeLogEintrag(LogLevel.Error,
        _Meldung,
        _Parameter.UserId, "WsDatenEntfernenTaskAusfuehrer");
    }

    private void _ErmittleExportErfolgreich()
    {
      ExportErfolgreich = string.IsNullOrEmpty(_Meldung);
    }
    #endregion

  }
}
