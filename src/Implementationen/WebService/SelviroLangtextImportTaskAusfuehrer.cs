/*
 * Runs the Selviro long text import as a task: data is first fetched by the download preparer,
 * then imported by the CSV importer, with both steps' errors gathered in one error object that
 * ExportErfolgreich reads. A failed download ends the run before importing; an exception in either
 * step replaces all collected errors with one MiscError entry. Every path ends with a log entry.
 */
using System;
using ElvoNex.Implementationen.WebService.Implementationen;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class SelviroLangtextImportTaskAusfuehrer : ITaskAusfuehrer
    {
        private readonly ISelviroLangtextImportDownloadAufbereiter _DownloadAufbereiter;
        private readonly ICsvLangtextImportierer _CsvLangtextImportierer;

        private FehlerObjekt _Fehler;

        /// <summary>
        /// Null before the first run, so it reads false; later true only when neither step reported
        /// an error.
        /// </summary>
        public bool ExportErfolgreich => _Fehler != null && !_Fehler.HatFehler();

        public SelviroLangtextImportTaskAusfuehrer()
            : this(new SelviroLangtextImportDownloadAufbereiter(), new CsvLangtextImportierer())
        {}

        public SelviroLangtextImportTaskAusfuehrer(ISelviroLangtextImportDownloadAufbereiter downloadAufbereiter, ICsvLangtextImportierer csvLangtextImportierer)
        {
            _DownloadAufbereiter = downloadAufbereiter;
            _CsvLangtextImportierer = csvLangtextImportierer;
        }

        public void FuehreAus(Task task, ServerParameter serverparameter)
        {
            _Fehler = new FehlerObjekt();
            try
            {
                _Fehler = _DownloadAufbereiter.Download(serverparameter);
                // Download errors stop the job before the import.
                if (_Fehler.HatFehler())
                {
                    _SchreibeLogeintrag(serverparameter);
                    return;
                }

                // Import errors are appended to the download result rather than replacing it.
                _Fehler.AddRange(_CsvLangtextImportierer.Importiere(serverparameter));
            }
            catch (Exception e)
            {
                _Fehler = new FehlerObjekt(e.Message, null, FehlerNummer.MiscError);
            }

            _SchreibeLogeintrag(serverparameter);
        }

        private void _SchreibeLogeintrag(ServerParameter parameter)
        {
            if (_Fehler.HatFehler())
            {
                // The full error text goes to INFO only on failure; the DEBUG end entry is written
                // in every case.
                LogSchreiber.SchreibeLogEintrag(LogLevel.INFO, _Fehler.ToString(), parameter.UserId, nameof(SelviroLangtextImportTaskAusfuehrer));
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.DEBUG, "Der SelviroLangtext-Task wurde beendet.", parameter.UserId,
                nameof(SelviroLangtextImportTaskAusfuehrer));
        }
    }
}
