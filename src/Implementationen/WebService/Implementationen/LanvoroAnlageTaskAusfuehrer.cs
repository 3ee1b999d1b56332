/*
 * Runs the Lanvoro user setup as a task. It writes a start entry, then calls LegeBenutzerAn.
 * Afterwards it reads the implementation's Logeintrag and logs it as an error if non-empty, then
 * writes an end entry. ExportErfolgreich stays true whatever the setup reports.
 */
using Implementationen.EDI;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.Implementationen
{
    public class LanvoroAnlageTaskAusfuehrer : ITaskAusfuehrer
    {
        private readonly ILanvoroAnlageImplementation _LanvoroAnlageImplementation;

        /// <summary>
        /// Uses the concrete LanvoroAnlageImplementation; the other constructor accepts any
        /// implementation.
        /// </summary>
        public LanvoroAnlageTaskAusfuehrer() : this(new LanvoroAnlageImplementation())
        {
        }

        public LanvoroAnlageTaskAusfuehrer(ILanvoroAnlageImplementation lanvoroAnlageImplementation)
        {
            _LanvoroAnlageImplementation = lanvoroAnlageImplementation;
        }

        public bool ExportErfolgreich { get { return true; } }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Die Lanvoro-Benutzeranlage wird gestartet.", parameter.UserId, "LanvoroAnlageTaskAusfuehrer", null);

            _LanvoroAnlageImplementation.LegeBenutzerAn(parameter);

            // Logeintrag is read only after LegeBenutzerAn, so it reflects this run.
            _SchreibeLogeintrag(_LanvoroAnlageImplementation.Logeintrag, parameter);
        }

        private void _SchreibeLogeintrag(string fehler, ServerParameter parameter)
        {
            if (!string.IsNullOrEmpty(fehler))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehler, parameter.UserId, "LanvoroAnlageTaskAusfuehrer", null);
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Die Lanvoro-Benutzeranlage wurde beendet.", parameter.UserId, "LanvoroAnlageTaskAusfuehrer", null);
        }
    }
}
