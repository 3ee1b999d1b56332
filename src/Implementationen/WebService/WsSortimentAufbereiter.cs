/*
 * Loads the PricatSort data for one catalog and then handles each of its sortiment positions in
 * turn: it looks up the matching catalog article and web-service sortiment, converts the position
 * into that sortiment and saves it. LadeSortimente must run first, because it stores the parameter
 * and catalog in fields that UebernehmeSortiment reuses together with the given Wkat. All state
 * lives in instance fields, so overlapping calls on one instance would overwrite each other.
 * _Fehler is replaced for every step, so a failing sortiment is logged and does not stop the next
 * one.
 */
using System;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class WsSortimentAufbereiter : IWsSortimentAufbereiter
    {
        /// <summary>
        /// The parameterless constructor wires the default implementations; the second constructor
        /// takes a replacement for each dependency.
        /// </summary>
        public WsSortimentAufbereiter() :
            this(new PricatSortImplementation(), new WakaImplementation(), new WsSortimentImplementation(), new WsSortimentWandler(), 
                new WsSortimentEanPruefer())
        {
            
        }

        public WsSortimentAufbereiter(IPricatSortService pricatSortImplementation, IWakaService wakaService, IWsSortimentService wsSortimentService,
            IWsSortimentWandler wsSortimentWandler, IWsSortimentEanPruefer wsSortimentEanPruefer)
        {
            _PricatSortImplementation = pricatSortImplementation;
            _WakaService = wakaService;
            _WsSortimentImplementation = wsSortimentService;
            _WsSortimentWandler = wsSortimentWandler;
            _WsSortimentEanPruefer = wsSortimentEanPruefer;
        }

        /// <summary>
        /// Load failures come back inside the returned FehlerObjekt rather than as exceptions; only
        /// null arguments throw.
        /// </summary>
        public FehlerObjekt LadeSortimente(ServerParameter parameter, Prik katalog)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            if (katalog == null)
            {
                throw new ArgumentNullException("katalog");
            }

            _SpeichereParameter(parameter, katalog);
            _LadeSortiment();

            return _Fehler;
        }

        /// <summary>
        /// Throws ArgumentNullException if LadeSortimente has not stored a parameter and catalog
        /// beforehand, or if wsKatalog is null. The error object is reset here, so load errors from
        /// LadeSortimente are not part of this result. If no PricatSort data with positions was
        /// loaded, nothing is processed and an empty error object is returned.
        /// </summary>
        public FehlerObjekt UebernehmeSortiment(Wkat wsKatalog)
        {
            _WsKatalog = wsKatalog;
            _PruefeParameter(_Parameter, _Katalog, _WsKatalog);

            _InitialisiereFehlerObjekt();
            if (_WurdenPricatSortDatenGeladen())
            {
                _AktualisiereDieSortimente();
            }
            // _Fehler holds only the outcome of the last processed sortiment, because each one
            // resets it; earlier failures were logged and are not reported here. Any detailed
            // messages are replaced by a single summary that names the catalog number.
            if (_Fehler.HatFehler())
            {
                return new FehlerObjekt(String.Format("Fehler beim Aufbereiten der Sortimente fuer Katalog {0}.", _Katalog.prik_katalognr));
            }
            return _Fehler;
        }

        private void _PruefeParameter(ServerParameter parameter, Prik katalog, Wkat wsKatalog)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            if (katalog == null)
            {
                throw new ArgumentNullException("katalog");
            }
            if (wsKatalog == null)
            {
                throw new ArgumentNullException("wsKatalog");
            }
        }

        private void _SpeichereParameter(ServerParameter parameter, Prik katalog)
        {
            _Parameter = parameter;
            _Katalog = katalog;
        }

        private void _LadeSortiment()
        {
            _InitialisiereFehlerObjekt();
            _LadePricatSort();
        }

        private void _InitialisiereFehlerObjekt()
        {
            _Fehler = new FehlerObjekt();
        }

        private void _LadePricatSort()
        {
            try
            {
                _PricatSort = _PricatSortImplementation.LadeFuer(_Parameter, _Katalog);
            } catch(Exception exception)
            {
                _Fehler.Add(exception.Message);
            }
        }

        /// <summary>
        /// All four conditions must hold. A PricatSort with a header but zero positions counts as
        /// not loaded and is skipped.
        /// </summary>
        private bool _WurdenPricatSortDatenGeladen()
        {
            return _PricatSort != null &&
                   _PricatSort.Kopf != null &&
                   _PricatSort.Positionen != null &&
                   _PricatSort.Positionen.Count > 0;
        }

        private void _AktualisiereDieSortimente()
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, String.Format("PricatSort: {0},  Sortimente: {1}", _PricatSort.Kopf.prsk_key_prsk, 
                _PricatSort.Positionen.Count), _Parameter.UserId, "WsSortimentAufbereiter");
            foreach(PricatSortPosition sortiment in _PricatSort.Positionen)
            {
                _AktualisiereSortiment(sortiment);
            }
        }

        /// <summary>
        /// Each sortiment starts with a fresh error object, so a failure is logged under "IPOS" and
        /// the loop goes on with the next sortiment.
        /// </summary>
        private void _AktualisiereSortiment(PricatSortPosition sortiment)
        {
            _InitialisiereFehlerObjekt();
            
            WsSortiment wsSortiment = _ErmittleWsSortiment(sortiment);
            if (_Fehler.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, _Fehler.ToString(), "", "IPOS");
                return;
            }
            // A null result without errors means no web-service sortiment came back for the
            // article and EAN, so this sortiment is skipped without a log entry.
            if (wsSortiment == null)
            {
                return;
            }
            
            // Saving runs only when the conversion reported no error, and the save result then
            // replaces the conversion result in _Fehler.
            _Fehler = _WsSortimentWandler.Wandle(_Parameter, sortiment, wsSortiment);
            if (!_Fehler.HatFehler())
            {
                _Fehler = _WsSortimentImplementation.Speichere(_Parameter, wsSortiment);
            }
            if (_Fehler.HatFehler())
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, _Fehler.ToString(), "", "IPOS");
            }
        }

        /// <summary>
        /// Returns null as soon as _Fehler holds a message, so the article lookup and the sortiment
        /// load only run for a sortiment that passed its checks.
        /// </summary>
        private WsSortiment _ErmittleWsSortiment(PricatSortPosition sortiment)
        {
            _PruefeSortiment(sortiment);
            if (_Fehler.HatFehler())
            {
                return null;
            }

            var katalogArtikel = _HoleKatalogartikelFuer(sortiment);
            if (_Fehler.HatFehler())
            {
                return null;
            }

            var sortimentsEan = sortiment.Sortiment.prss_ean_sortiment;
            return _LadeWsSortimentFuer(katalogArtikel, sortimentsEan);
        }

        /// <summary>
        /// Runs three checks in order: a missing Sortiment, an empty position list, and a position
        /// list that the EAN checker reports as Gebinde. Each failed check adds a message. The
        /// first two return at once, because the later checks dereference what they found missing.
        /// </summary>
        private void _PruefeSortiment(PricatSortPosition sortiment)
        {
            if (sortiment.Sortiment == null)
            {
                _Fehler.Add(string.Format("Fehler beim Ermitteln der Sortiments-EAN für prsk {0}: Es wurde entweder kein Sortiment oder keine gueltige EAN gefunden.",
                    _PricatSort.Kopf.prsk_key_prsk));
                return;
            }
                
            if (sortiment.Positionen == null || sortiment.Positionen.Count == 0)
            {
                _Fehler.Add(String.Format("Fehler beim Ermitteln der ersten EAN für prsk/prss {0}/{1}: Es wurden keine Sortimentspositionen gefunden.",
                    sortiment.Sortiment.prss_key_prsk, sortiment.Sortiment.prss_key_prss));
                return;
            }
            if (_WsSortimentEanPruefer.IstGebinde(_Parameter, sortiment.Positionen))
            {
                _Fehler.Add(
                    String.Format("Gebinde festgestellt für prsk/prss {0}/{1}. Sortiment wird nicht übernommen.",
                    sortiment.Sortiment.prss_key_prsk, sortiment.Sortiment.prss_key_prss));
            }

        }

        private Waka _HoleKatalogartikelFuer(PricatSortPosition sortiment)
        {
            // Only the first position's EAN is used. The precondition is that _PruefeSortiment has
            // already confirmed at least one position exists.
            string ean = sortiment.Positionen.First().prsp_ean_position;
            // The lookup uses the Wkat key, the catalog's supplier GLN and the EAN after
            // EntferneFuehrendeNullen, while the error message below shows the EAN unchanged.
            Waka katalogArtikel = _WakaService.HoleKatalogartikelFuer(_Parameter, _WsKatalog.wkat_key_wkat, _Katalog.prik_gln_lieferant,
                ean.EntferneFuehrendeNullen());
            if (katalogArtikel == null)
            {
                _Fehler.Add(String.Format("Fehler beim Ermitteln des Sortimentes für prsk/prss {0}/{1}: Katalogartikel mit der Ean {2} nicht gefunden.",
                    sortiment.Sortiment.prss_key_prsk, sortiment.Sortiment.prss_key_prss, ean));
            }
            return katalogArtikel;
        }

        private WsSortiment _LadeWsSortimentFuer(Waka katalogArtikel, string sortimentsEan)
        {
            return _WsSortimentImplementation.LadeFuer(_Parameter, katalogArtikel, sortimentsEan);
        }

        /// <summary>
        /// Injected collaborators, fixed for the lifetime of the object.
        /// </summary>
        private readonly IPricatSortService _PricatSortImplementation;
        private readonly IWakaService _WakaService;
        private readonly IWsSortimentService _WsSortimentImplementation;
        private readonly IWsSortimentWandler _WsSortimentWandler;
        private readonly IWsSortimentEanPruefer _WsSortimentEanPruefer;
        
        /// <summary>
        /// Per-call state that LadeSortimente and UebernehmeSortiment set and that the private
        /// steps read.
        /// </summary>
        private ServerParameter _Parameter;
        private Prik _Katalog;
        private Wkat _WsKatalog;
        private PricatSort _PricatSort;
        private FehlerObjekt _Fehler;
    }
}
