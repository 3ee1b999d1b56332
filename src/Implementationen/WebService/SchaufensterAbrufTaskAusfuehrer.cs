/*
 * Runs the shop-window retrieval as a task. It writes a start entry, then calls
 * SchaufensterAbrufVerarbeiter.Aktualisiere. Any error text it returns is logged, followed by an
 * end entry. ExportErfolgreich stays true whatever the retrieval reports.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class SchaufensterAbrufTaskAusfuehrer : ITaskAusfuehrer
    {
        public bool ExportErfolgreich { get { return true; } }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterAbruf wird gestartet.", parameter.UserId, "SchaufensterAbrufTaskAusfuehrer", null);

            SchaufensterAbrufVerarbeiter verarbeiter = new SchaufensterAbrufVerarbeiter();

            // An empty or null result means no error text.
            string fehler = verarbeiter.Aktualisiere(parameter);

            _SchreibeLogeintrag(fehler, parameter);
        }

        /// <summary>
        /// The end entry is written in every case, after the optional error entry.
        /// </summary>
        private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
        {
            if (!string.IsNullOrEmpty(fehler))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehler, parameter.UserId, "SchaufensterAbrufTaskAusfuehrer", null);
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Der SchaufensterAbruf wurde beendet.", parameter.UserId, "SchaufensterAbrufTaskAusfuehrer", null);
        }
    }
}
