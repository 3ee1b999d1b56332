/*
 * Imports, one after another, every EDI file record that has status Neu for the server parameters
 * passed to ImportiereAlleOffenenEdifactDateien. Each loop pass fetches the first Neu record. If a
 * Prik or Prsk row already carries its file name, the record is marked Fehlerhaft; otherwise it is
 * marked InBearbeitung and imported. Files ending in .PRI go to the FashionUnited importer and all
 * others to the Edifact importer. The record is then saved as Importiert, or as Fehlerhaft if the
 * import throws. The run state lives in fields that every step shares, and the result is a German
 * summary text.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using GlobaleDefinitionen;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.GlobaleDefinitionen.Edi;
using ElvoNex.Implementationen.WebService.FashionUnited.Import;
using Implementationen;
using Implementationen.Basisoperationen;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Klasse zum Importieren aller offenen Edifact-Dateien.
    /// </summary>
    public class EdiImportierer : IEdiImportierer 
    {
        #region Felder

        /// <summary>
        /// Collaborators are injected by the second constructor; the default constructor creates
        /// the concrete implementations.
        /// </summary>
        protected IEdliService _EdliService;
        protected IEdifactDateiImportierer _EdifactImportierer;
        protected IImportierer _FashionUnitedImportierer;
        protected IApplicationSettings _ApplicationSettings;
        protected IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
        protected IPrikService _PrikImplementation;
        protected IPrskService _PrskImplementation;

        /// <summary>
        /// Run state is set by the public entry point and read by every private step; each new call
        /// resets the counter and the continue flag.
        /// </summary>
        private ServerParameter _ServerParameter;
        private int _AnzahlImportierteDateien;
        /// <summary>
        /// Loop condition: it becomes false once no Neu record is left or a status could not be
        /// saved.
        /// </summary>
        private bool _ImportFortsetzen;
        private Edli _AktuelleDatei;
        private string _Pfad;
        #endregion

        #region Konstruktoren

        public EdiImportierer()
            : this(new EdliImplementation(),
                   new Edifact.Import.EdifactDateiImportierer(),
                   new DateiImportierer(),
                   new ApplicationSettings(),
                   new VerzeichnisBasisOperationen(),
                   new PrikImplementation(),
                   new PrskImplementation()) { }

        public EdiImportierer(IEdliService edliService, IEdifactDateiImportierer edifactImportierer, IImportierer fuImportierer, IApplicationSettings applicationSettings,
                              IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IPrikService prikImplementation, IPrskService prskImplementation)
        {
            _EdliService = edliService;
            _EdifactImportierer = edifactImportierer;
            _FashionUnitedImportierer = fuImportierer;
            _ApplicationSettings = applicationSettings;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
            _PrikImplementation = prikImplementation;
            _PrskImplementation = prskImplementation;
        }
        #endregion

        #region API
        public string ImportiereAlleOffenenEdifactDateien(ServerParameter parameter)
        {
            // Parameters are checked and stored before any other step, because every lookup and
            // save below reads them from the field.
            _SetzeServerParameter(parameter);
            return _ImportiereDateien();
        }
        #endregion

        private void _SetzeServerParameter(ServerParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _ServerParameter = parameter;
        }

        private string _ImportiereDateien()
        {
            _ErmittleTransferPfadFuerEdifact();
            _SetzeStartwerte();
            // Each pass moves the fetched record's status away from Neu, so the next fetch returns
            // a different record; the loop ends when none is found or a status save fails.
            while (_ImportFortsetzen)
            {
                _ImportiereNaechsteOffeneDatei();
            }
            return _ErmittleErgebnisString();
        }

        private void _ErmittleTransferPfadFuerEdifact()
        {
            _Pfad = _ApplicationSettings.TransferPfadFuerEdifact();
        }

        private void _SetzeStartwerte()
        {
            _AnzahlImportierteDateien = 0;
            _ImportFortsetzen = true;
        }

        private void _ImportiereNaechsteOffeneDatei()
        {
            _HoleDateiFuerImport();
            // The flag is tested first, so a null record is never read and a failed status save
            // stops here; the status test skips records that were just marked Fehlerhaft.
            if(_ImportFortsetzen && _AktuelleDatei.edli_status == (byte)EdifactDateiStatus.InBearbeitung)
            {
                _Importiere();
            }
            
        }

        private void _HoleDateiFuerImport()
        {
            _AktuelleDatei = _EdliService.HoleErstenDatensatzFuer(_ServerParameter, (byte)EdifactDateiStatus.Neu);
            _ImportFortsetzen = _AktuelleDatei != null;

            if (_ImportFortsetzen)
            {
                // A file counts as already imported when a Prik or a Prsk row carries its file
                // name; such a record becomes Fehlerhaft instead of being imported again.
                _SetzeStatusAuf(_WurdeDateiNichtImportiert() ? EdifactDateiStatus.InBearbeitung : EdifactDateiStatus.Fehlerhaft);
            }
        }

        private bool _WurdeDateiNichtImportiert()
        {
            return !_WurdeDateriInPrikImportiert() && !_WurdeDateiInPrskImportiert();
        }

        private bool _WurdeDateiInPrskImportiert()
        {
            ObservableCollection<Prsk> prsks = _PrskImplementation.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterPrsk(_AktuelleDatei.edli_dateiname));
            return prsks != null  && prsks.Count > 0;
        }

        private bool _WurdeDateriInPrikImportiert()
        {
            ObservableCollection<Prik> priks = _PrikImplementation.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterPrik(_AktuelleDatei.edli_dateiname));
            return priks != null && priks.Count > 0;
        }

        private IList<Filterkriterium> _ErstelleFilterPrsk(string dateiName)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    // Exact match on the file name column; the Prik filter below differs only in
                    // the column name.
                    Filtertyp = Filtertyp.Equal,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "prsk_dateiname",
                    Wert = dateiName
                },
            };
        }

        private IList<Filterkriterium> _ErstelleFilterPrik(string dateiName)
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Equal,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "prik_dateiname",
                    Wert = dateiName
                },
            };
        }

        private void _Importiere()
        {
            try
            {
                _ImportiereDatei();
            }
            catch(Exception ex)
            {
                // Any exception from either importer is logged and marks the record Fehlerhaft,
                // and the file is not counted; the loop then continues unless this status save
                // fails.
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "EdiImportierer");
                _SetzeStatusAuf(EdifactDateiStatus.Fehlerhaft);
            }

            // A full collection runs after every file, whether the import succeeded or not; the
            // second Collect also reclaims objects whose finalizers ran in between.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void _ImportiereDatei()
        {
            string dateiname = _ErmittleDateinamen();

            // The extension test ignores case: for example "katalog.pri" goes to the FashionUnited
            // importer and "katalog.edi" to the Edifact importer.
            if (dateiname.ToUpper().EndsWith(".PRI"))
            {
                _FashionUnitedImportierer.Importiere(_ServerParameter, dateiname);
            }
            else
            {
                // The Sabu flag is copied from the record onto the same Edifact importer instance
                // before every call, so a value from an earlier file does not carry over.
                _EdifactImportierer.IstSabu = _AktuelleDatei.edli_IstSabu;
                _EdifactImportierer.Importiere(_ServerParameter, dateiname);
            }
            
            // Reached only when the importer returned without throwing, so only such files are
            // counted.
            _SetzeStatusAuf(EdifactDateiStatus.Importiert);
            _ErhoeheDieDateiAnzahl();
        }

        private string _ErmittleDateinamen()
        {
            return _VerzeichnisBasisOperationen.Combine(_Pfad, _AktuelleDatei.edli_dateiname);
        }

        /// <summary>
        /// Setzt den Status der aktuell bearbeiteten Datei.
        /// </summary>
        protected virtual void _SetzeStatusAuf(EdifactDateiStatus status)
        {
            _AktuelleDatei.edli_status = (byte)status;
            var fehlerObjekt = _EdliService.Speichere(_ServerParameter, _AktuelleDatei);
            // A failed status save is logged and ends the run, so the stored file is not fetched
            // again. The stored status may then no longer match the real state.
            if (fehlerObjekt.HatFehler())
            {
                _ImportFortsetzen = false;
                LogSchreiber.SchreibeLogEintrag(
                    LogLevel.Error,
                    "Status \"" + status + "\" für Datei " + _AktuelleDatei.edli_dateiname +  " konnte nicht gespeichert werden.", _ServerParameter.UserId, typeof(EdiImportierer).Name);
            }

        }

        private string _ErmittleErgebnisString()
        {
            // Example: three imported files give "Es wurden 3 neue Edifact-Dateien importiert.";
            // records marked Fehlerhaft are not counted.
            switch (_AnzahlImportierteDateien)
            {
                case 0: return "Es wurden keine neuen Edifact-Dateien gefunden.";
                case 1: return "Eine neue Edifact-Datei wurde importiert.";
                default: return string.Format("Es wurden {0} neue Edifact-Dateien importiert.", _AnzahlImportierteDateien);
            }
        }

        private void _ErhoeheDieDateiAnzahl()
        {
            _AnzahlImportierteDateien++;
        }

    }
}
