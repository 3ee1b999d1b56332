/*
 * Runs the shop-window article export as a task. It writes a start entry, then hands the parameter
 * and the task's last run time to ElvoNexSchaufensterArtikelExportierer. Any error text the
 * exporter returns is logged, followed by an end entry. ExportErfolgreich stays true whatever the
 * export reports.
 */
using ElvoNex.Implementationen.Artikelverwaltung.Schaufenster;
using GlobaleDefinitionen;
using Implementationen.Artikelverwaltung;

namespace ElvoNex.Implementationen.WebService
{
    public class ElvoNexSchaufensterExportTaskAusfuehrer : ITaskAusfuehrer
    {
        /// <summary>
        /// Fixed at true; export errors show up only in the log.
        /// </summary>
        public bool ExportErfolgreich { get { return true; } }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der EBG-Data Schaufensterexport wird gestartet.", parameter.UserId, "ElvoNexSchaufensterExportTaskAusfuehrer", null);

            ElvoNexSchaufensterArtikelExportierer exportierer = new ElvoNexSchaufensterArtikelExportierer();

            // The exporter returns an empty or null string on success and error text otherwise.
            string fehler = exportierer.Exportiere(parameter, task.task_letzteausfuehrung);

            _SchreibeLogeintrag(fehler, parameter);
        }        

        /// <summary>
        /// The end entry is written in every case, after the optional error entry.
        /// </summary>
        private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
        {
            if (!string.IsNullOrEmpty(fehler))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehler, parameter.UserId, "ElvoNexSchaufensterExportTaskAusfuehrer", null);
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der EBG-Data SchaufensterExport wurde beendet.", parameter.UserId, "ElvoNexSchaufensterExportTaskAusfuehrer", null);
        }
        
    }
}
