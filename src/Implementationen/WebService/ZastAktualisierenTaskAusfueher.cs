/*
 * Runs the Zast update as a task. It logs the start, calls the IZastAktualisierer, turns any
 * exception into an error object, and then logs either the errors or a completion message. The
 * task argument is not used, and ExportErfolgreich returns true whatever the outcome.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
	public class ZastAktualisierenTaskAusfueher : ITaskAusfuehrer
    {
        public ZastAktualisierenTaskAusfueher() : this(new ZastAktualisierer())
        {
        }

        private ZastAktualisierenTaskAusfueher(IZastAktualisierer zastAktualisierer)
        {
            _ZastAktualisier = zastAktualisierer;
        }

        public bool ExportErfolgreich { get { return true; } }

	    /// <summary>
	    /// parameter must not be null, because its UserId is read for the first log entry before
	    /// anything else runs.
	    /// </summary>
	    public void FuehreAus(Task task, ServerParameter parameter)
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Start: Zast-Aktualisierung", parameter.UserId,
                "ZastAktualisierenTaskAusfuehrer");
            _Fehler = new FehlerObjekt();

            try
            {
                _Fehler = _ZastAktualisier.AktualisiereZast(parameter);
            } catch(Exception ex)
            {
                _Fehler = new FehlerObjekt(ex.Message, null);
            }
            _SchreibeLogeintrag(_Fehler, parameter);
        }

        private void _SchreibeLogeintrag(FehlerObjekt fehler, ServerParameter parameter)
        {
            // A null result from AktualisiereZast counts as a failure and is logged with a fixed
            // message, not as success.
            if (fehler == null || fehler.HatFehler())
            {
                if (fehler == null)
                {
                    fehler = new FehlerObjekt("Fehler beim Aktualisieren der Tabelle zast.");
                }
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, fehler.ToString(), parameter.UserId, "ZastAktualisierenTaskAusfuehrer");
                return;
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Aktualisieren der Zast-Tabellen abgeschlossen.", parameter.UserId, "ZastAktualisierenTaskAusfuehrer");
        }
        private FehlerObjekt _Fehler;
        private readonly IZastAktualisierer _ZastAktualisier;
    }
}
