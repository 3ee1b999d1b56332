/*
 * Runs the image download as a scheduled task: FuehreAus hands the task's last execution time to
 * the download preparer, keeps the returned error object in a field, and logs a summary. Any
 * exception is turned into a single MiscError entry, so the caller never sees it and reads the
 * outcome through ExportErfolgreich instead.
 */
using System;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class BildDownloadTaskAusfueher : ITaskAusfuehrer
    {
        private FehlerObjekt _Fehler;
        private readonly IBildDownloadAufbereiter _BildDownloadAufbereiter;

        public BildDownloadTaskAusfueher()
            :this(new BildDownloadAufbereiter())
        { }

        public BildDownloadTaskAusfueher(IBildDownloadAufbereiter artikelBildDownloadAufbereiter)
        {
            _BildDownloadAufbereiter = artikelBildDownloadAufbereiter;
        }

        /// <summary>
        /// False before the first FuehreAus, because _Fehler is still null; afterwards true only
        /// when the last run recorded no error.
        /// </summary>
        public bool ExportErfolgreich => _Fehler != null && !_Fehler.HatFehler();

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.DEBUG, "Der BildDownloadTaskAusfueher wird gestartet.", parameter.UserId, "BildDownloadTaskAusfueher");
            _Fehler = new FehlerObjekt();
            try
            {
                _Fehler = _BildDownloadAufbereiter.Download(parameter, task.task_letzteausfuehrung);
            }
            catch (Exception e)
            {
                _Fehler = new FehlerObjekt(e.Message, null, FehlerNummer.MiscError);
            }

            // Runs after both the normal and the exception path, so every run leaves either an
            // INFO entry with the error count or a DEBUG entry.
            _SchreibeFehlerInLogdatei(parameter);
        }

        private void _SchreibeFehlerInLogdatei(ServerParameter parameter)
        {
            if (_Fehler.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.INFO,
                    $"Der Bild Download wurde mit {_Fehler.Count} Fehlern beendet.", parameter.UserId,
                    "BildDownloadTaskAusfuehrer");
            }
            else
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.DEBUG, "Keine Probleme beim Bild Download aufgetreten.",
                    parameter.UserId, "BildDownloadTaskAusfuehrer");
            }
        }
    }
}
