/*
 * Runs the SchaufensterExport task. It logs the start, calls SchaufensterArtikelExportierer with
 * the task's last execution time, logs any non-empty returned text as an error and then logs the
 * end in every case. ExportErfolgreich returns true whatever the export returned.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class SchaufensterExportTaskAusfuehrer : ITaskAusfuehrer
    {
        public bool ExportErfolgreich
        {
            get { return true; }
        }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterExport wird gestartet.", parameter.UserId, GetType().Name);
            var schaufensterArtikelExportierer = new global::Implementationen.Artikelverwaltung.SchaufensterArtikelExportierer();
            var fehler = schaufensterArtikelExportierer.Exportiere(parameter, task.task_letzteausfuehrung);
            _SchreibeLogeintrag(fehler, parameter);
        }

        private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
        {
            if (!string.IsNullOrEmpty(fehler))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehler, parameter.UserId, GetType().Name);
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterExport wurde beendet.", parameter.UserId, GetType().Name);
        }
    }
}
