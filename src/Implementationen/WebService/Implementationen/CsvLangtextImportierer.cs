using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.Implementationen.WebService.CsvImport;
using ElvoNex.Implementationen.WebService.Implementationen.Selviro;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;

namespace ElvoNex.Implementationen.WebService.Implementationen
{
    /// <summary>
    ///     Klasse, welche für den Import der Langtexte geufen wird.
    /// </summary>
    public class CsvLangtextImportierer : ICsvLangtextImportierer
    {
        #region Felder

        /// <summary>
        ///     Das VerzeichnisBasisOperationen Objekt.
        /// </summary>
        private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;

        /// <summary>
        ///     Das ApplicationSettings-Objekt
        /// </summary>
        private readonly IApplicationSettings _ApplicationSettings;

        /// <summary>
        ///     Das CsvDateiEinleserObjekt.
        /// </summary>
        private readonly ICsvLangTextDateiEinleser _CsvDateiEinleser;

        /// <summary>
        ///     Das DateiBasisOperationen-Objekt.
        /// </summary>
        private readonly IDateiBasisOperationen _DateiBasisOperationen;

        /// <summary>
        ///     Das CsvWaobZeilenSpeicherer-Objekt.
        /// </summary>
        private readonly ICsvWaobZeilenSpeicherer _CsvWaobZeilenSpeicherer;

        /// <summary>
        ///     Das FehlerObjekt.
        /// </summary>
        private FehlerObjekt _Fehler;

        /// <summary>
        ///     Die eingelesen CsvLangtextZeilen.
        /// </summary>
        private IList<CsvLangtextZeile> _CsvLangtextZeilen;

        /// <summary>
        ///     Die aufsteigend sortierte Dateiliste.
        /// </summary>
        private List<FileSystemInfo> _SortierteDateiliste;

        /// <summary>
        ///     Das ServerParameter-Objekt
        /// </summary>
        private ServerParameter _ServerParameter;

        #endregion

        #region konstruktor

        /// <summary>
        ///     Der Konstruktor der Klasse <seealso cref="CsvLangtextImportierer" />.
        /// </summary>
        public CsvLangtextImportierer()
            : this(new VerzeichnisBasisOperationen(), new ApplicationSettings(), new CsvLangTextDateiEinleser(), new DateiBasisOperationen(), new CsvWaobZeilenSpeicherer())
        {
        }

        /// <summary>
        ///     Der Konstruktor der Klasse <seealso cref="CsvLangtextImportierer" />.
        /// </summary>
        /// <param name="verzeichnisBasisOperationen">Das VerzeichnisBasisOperationen-Objekt.</param>
        /// <param name="applicationSettings">Das ApplicationSettings-Objekt.</param>
        /// <param name="csvDateiEinleser">Das CsvDateiEinleser-Objekt.</param>
        /// <param name="dateiBasisOperationen">Das DateiBasisOperationen-Objekt.</param>
        /// <param name="csvWaobZeilenSpeicherer">Das CsvWaobZeilenSpeicherer-Objekt.</param>
        public CsvLangtextImportierer(IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IApplicationSettings applicationSettings, ICsvLangTextDateiEinleser csvDateiEinleser, IDateiBasisOperationen dateiBasisOperationen, ICsvWaobZeilenSpeicherer csvWaobZeilenSpeicherer)

        {
            // Constructor injection lets tests substitute file system, settings, reader and
            // storage; the parameterless constructor wires the concrete implementations.
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
            _ApplicationSettings = applicationSettings;
            _CsvDateiEinleser = csvDateiEinleser;
            _DateiBasisOperationen = dateiBasisOperationen;
            _CsvWaobZeilenSpeicherer = csvWaobZeilenSpeicherer;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Einstiegsmethode für den Import der Langtexte. Sucht die Dateien aus dem Ordner <c>Langtexte</c> im
        /// Transferpfad. Wandelt diese im Anschluß in Waob-Sätze um und speichert die Daten in die Datenbank. Danach
        /// wird die Datei eindeutig umbenannt, um einen erneuten Import zu verhindern.
        /// </summary>
        /// <param name="serverparameter">Die ServerParameter.</param>
        /// <returns>Ein FehlerObjekt, im Erfolgsfall ist die Liste der Fehler leer.</returns>
        public FehlerObjekt Importiere(ServerParameter serverparameter)
        {
            // State is reset per call, so one instance must not run two imports at the same time.
            _ServerParameter = serverparameter;
            _Fehler = new FehlerObjekt();
            try
            {
                // An unset transfer path or an empty folder both end here with an error object, so
                // "no files" is reported as an error, not as an empty success.
                _ErstelleSortierteDateiliste();
                // The Any check only matters when the list is empty without an error; both paths
                // log before returning.
                if (_Fehler.HatFehler() || !_SortierteDateiliste.Any())
                {
                    _SchreibeLogeintrag();
                    return _Fehler;
                }

                _ImportiereDateien();
            }
            catch (Exception fehler)
            {
                // Any unexpected exception is logged and returned as a new error object; errors
                // collected so far in _Fehler are dropped in that case.
                LogSchreiber.SchreibeException(fehler, _ServerParameter.UserId, "IPOS");
                return new FehlerObjekt(fehler.ToString());
            }
            return _Fehler;

        }

        /// <summary>
        /// Importiert die Daten aus den Dateien.
        /// </summary>
        private void _ImportiereDateien()
        {
            // Files are processed in ascending name order, so a later file's records are saved
            // after an earlier file's.
            foreach (var dateiSystemInfo in _SortierteDateiliste)
            {
                var dateiname = dateiSystemInfo.FullName;
                // A file that failed to import keeps its name and is picked up again on the next
                // run; only successfully saved files are renamed.
                var fehlerImportiereFuer = _ImportiereFuer(dateiname);
                if (fehlerImportiereFuer.HatFehler())
                {
                    _Fehler.AddRange(fehlerImportiereFuer);
                }
                else
                {
                    // A rename failure is collected but does not stop the remaining files.
                    var fehlerBenenneUm = _BenenneDateiUm(dateiname);
                    if (fehlerBenenneUm.HatFehler())
                    {
                        _Fehler.AddRange(fehlerBenenneUm);
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt einen Logeintrag, wenn Fehler aufgetreten sind.
        /// </summary>
        private void _SchreibeLogeintrag()
        {
            if (_Fehler.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.ERROR, _Fehler.ToString(), _ServerParameter.UserId,
                    "CsvLangtextImportierer");
            }
        }


        /// <summary>
        /// Benennt die Datei um in .OLD.
        /// </summary>
        /// <param name="dateiname">Der Dateiname mit Pfad.</param>
        /// <returns>>Ein FehlerObjekt, im Erfolgsfall ist die Liste der Fehler leer.</returns>
        private FehlerObjekt _BenenneDateiUm(string dateiname)
        {
            try
            {
                var fileSystemInfo = _DateiBasisOperationen.HoleFileSystemInfo(dateiname);
                var verzeichnis = _VerzeichnisBasisOperationen.BestimmeVerzeichnis(dateiname);
                string neuerName;
                // A file without extension gets ".OLD" appended, e.g. "daten" becomes "daten.OLD".
                if (string.IsNullOrWhiteSpace(fileSystemInfo.Extension))
                {
                    neuerName = fileSystemInfo.Name + ".OLD";
                }
                else
                {
                    // Replace swaps every occurrence of the extension text in the name, not just
                    // the trailing one; "a.CSV.CSV" becomes "a.OLD.OLD".
                    neuerName = fileSystemInfo.Name.Replace(fileSystemInfo.Extension, ".OLD");
                }

                neuerName = _VerzeichnisBasisOperationen.Combine(verzeichnis, neuerName);

                // An older renamed file with the same target name is deleted first so the move
                // does not fail on an existing target.
                if (_DateiBasisOperationen.ExistiertDieDatei(neuerName))
                {
                    _DateiBasisOperationen.DateiLoeschen(neuerName);
                }
                _DateiBasisOperationen.DateiVerschieben(dateiname, neuerName);
            }
            catch (Exception fehler)

            {
                return new FehlerObjekt(fehler.ToString());
            }

            return new FehlerObjekt();
        }

        /// <summary>
        /// Importiert die Daten in die Datei in die Datenbank.
        /// </summary>
        private FehlerObjekt _ImportiereFuer(string dateiname)
        {
            // An empty name counts as success, so the caller would go on to rename it.
            if (string.IsNullOrEmpty(dateiname))
            {
                return new FehlerObjekt();
            }

            _CsvLangtextZeilen = _CsvDateiEinleser.LiesAus(dateiname);
            // A file with no readable lines is reported as an error and is therefore not renamed.
            if (!_CsvLangtextZeilen.Any())
            {
                return new FehlerObjekt(string.Format("Die Datei '{0}' einhält keine Daten.", dateiname));
            }

            return _CsvWaobZeilenSpeicherer.Speichere(_ServerParameter, _CsvLangtextZeilen);
        }

        /// <summary>
        /// Ermittelt den Pfad.
        /// </summary>
        /// <returns>Der Pfad.</returns>
        protected string _ErmittlePfad()
        {
            string pfad = _ApplicationSettings.TransferPfadFuerEdifact();
            if (string.IsNullOrEmpty(pfad))
            {
                // Replaces the error object instead of adding to it; the caller checks _Fehler
                // after this call.
                _Fehler = new FehlerObjekt("Der Transferpfad wurde in den ApplicationSettings nicht hinterlegt.");
                return string.Empty;
            }

            pfad = _VerzeichnisBasisOperationen.Combine(pfad, "Langtexte");
            return pfad;
        }

        /// <summary>
        /// Ermittelt die aufsteigend sortierte Dateiliste.
        /// </summary>
        private void _ErstelleSortierteDateiliste()
        {
            _SortierteDateiliste = new List<FileSystemInfo>();
            var pfad = _ErmittlePfad();
            if (_Fehler.HatFehler() || string.IsNullOrEmpty(pfad))
            {
                return;
            }

            // Only the top directory is searched; renamed ".OLD" files no longer match "*.CSV".
            var dateiliste = _VerzeichnisBasisOperationen.ErstelleDateiListeAusDemTopVerzeichnisFuer(pfad, "*.CSV");
            if (dateiliste == null || dateiliste.Length == 0)
            {
                _Fehler = new FehlerObjekt("Es wurden keinen Langtextdateien gefunden.");
                return;
            }

            // Sorted by file name only, not by full path or date, so naming decides import order.
            _SortierteDateiliste = dateiliste.ToList().OrderBy(x => x.Name).ToList();
        }

        #endregion
    }
}
