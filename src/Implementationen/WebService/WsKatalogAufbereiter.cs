using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;
using Implementationen;
using ElvoNex.Implementationen.WebService.Implementationen.WsArtikelstamm;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Wandelt einen WD-Katalog in einen Artikelstamm um
    /// </summary>
    public class WsKatalogAufbereiter : IWsKatalogAufbereiter
    {
        #region Klassenkonstanten

        /// <summary>Die Konstante für die Artikelaktion <i>gelöscht</i> .</summary>
        private const string _AktionGeloescht = "2";

        #endregion

        #region Felder

        /// <summary>
        /// Der Service fuer die PRIK
        /// </summary>
        private readonly IPrikService _PrikService;

        /// <summary>
        /// Der Service fuer die PRIP
        /// </summary>
        private readonly IPripService _PripService;

        /// <summary>
        /// Der Service fuer die PRIM
        /// </summary>
        private readonly IPrimService _PrimService;

        /// <summary>
        /// Der Service fuer die Lieferanten
        /// </summary>
        private readonly IWlieService _WlieService;

        /// <summary>
        /// Der aufbereiter für webservice artikel
        /// </summary>
        private readonly IWsArtikelstammWandler _WsArtikelstammWandler;

        /// <summary>
        /// die impletation fuer den wskatalogartikelstamm-zugriff
        /// </summary>
        private readonly IWsKatalogArtikelstammImplementation _WsKatalogArtikelstammImplementation;

        /// <summary>
        /// Diese Implementation setzt das loeschen Kennzeichen bei Groessen und Preisen
        /// </summary>
        private readonly ILoeschkennzeichenSetzerPreiseUndGroessen
            _LoeschkennzeichenSetzerPreiseUndGroessen;

        /// <summary>
        /// Der Service für die Display Komponenten
        /// </summary>
        private readonly IPrdpService _PrdpService;

        /// <summary>
        /// Die aktuellen ServerParameter
        /// </summary>
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Der PriCat.
        /// </summary>
        private Pricat _Pricat;
        #endregion

        #region private Eigenschaften

        /// <summary>
        /// Der aktuelle Fehler.
        /// </summary>
        private FehlerObjekt _Fehler;

        #endregion

        #region Öffentliche Eigenschaften

        /// <summary>
        /// Der WsKatalog bei den WebService Daten
        /// </summary>
        public Wkat WsKatalog
        {
            get { return _WsKatalog; }

            set { _WsKatalog = value; }
        }

        /// <summary>
        /// Der WsKatalog bei den WebService Daten
        /// </summary>
        private Wkat _WsKatalog;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt einen neuen <see cref="WsKatalogAufbereiter"/> .
        /// </summary>
        public WsKatalogAufbereiter() :
            this(new PrikImplementation(), new PripImplementation(), new PrimImplementation(), new WsArtikelstammWandler(),
                 new WsKatalogArtikelstammImplementation(), new LoeschkennzeichenSetzerPreiseUndGroessen(), new WlieImplementation(), new PrdpImplementation())
        {
        }

        /// <summary>
        /// Erzeugt einen neuen <see cref="WsKatalogAufbereiter"/> .
        /// </summary>
        /// <param name="prikService">fuer den zugriff auf prik</param>
        /// <param name="pripService">fuer den zugriff auf prip</param>
        /// <param name="primService">fuer den zugriff auf prim</param>
        /// <param name="wsArtikelstammWandler">Ein konvertierer fuer webservice artikel</param>
        /// <param name="wsKatalogArtikelstammImplementation">Ein service fuer prik-webservicedaten</param>
        /// <param name="loeschkennzeichenSetzer">Die Implementation zum setzen der Loeschkennzeichen</param>
        /// <param name="wlieService">aktuellerwlie-service</param>
        /// <param name="prdpService">Der service fuer den zugriff auf die prdp</param>
        public WsKatalogAufbereiter(IPrikService prikService, IPripService pripService, IPrimService primService, IWsArtikelstammWandler wsArtikelstammWandler, IWsKatalogArtikelstammImplementation wsKatalogArtikelstammImplementation, ILoeschkennzeichenSetzerPreiseUndGroessen loeschkennzeichenSetzer, IWlieService wlieService, IPrdpService prdpService)
        {
            _PrikService = prikService;
            _PripService = pripService;
            _PrimService = primService;
            _WsArtikelstammWandler = wsArtikelstammWandler;
            _WsKatalogArtikelstammImplementation = wsKatalogArtikelstammImplementation;
            _LoeschkennzeichenSetzerPreiseUndGroessen = loeschkennzeichenSetzer;
            _WlieService = wlieService;
            _PrdpService = prdpService;
        }

        #endregion

        #region IWsKatalogAufbereiter

        /// <summary>
        /// Aktualisiert den Artikelstamm mit den Daten aus dem gegebenen Katalog.
        /// </summary>
        public FehlerObjekt AktualisiereArtikelstamm(ServerParameter parameter, Prik katalog)
        {
            _Fehler = new FehlerObjekt();
            _PruefeParameter(parameter, katalog);

            if (!_PruefeKatalogNummer(katalog))
            {
                _HalteFehlerFestUndSetzeStatus(katalog);
                return _Fehler;
            }

            // Positions and details are loaded once per catalogue here; every later per-article
            // step filters these in-memory lists instead of querying again.
            _Pricat = new Pricat { Kopf = katalog, Positionen = _HoleAllePositionenZumKatalog(katalog), Details = _HoleAlleDetailsZumKatalog(katalog) };
            // An empty catalogue is not an error: the FehlerObjekt carries FehlerNummer.keine, so
            // _SetzeStatus still marks the catalogue as ManAuto unless HatFehler reports
            // otherwise.
            if (_Pricat.Positionen == null || !_Pricat.Positionen.Any())
            {
                _Fehler = new FehlerObjekt(string.Format("Keine Positionen zum übernehmen für Katalog {0}/{1}", _Pricat.Kopf.prik_key_prik, _Pricat.Kopf.prik_katalognr), null, FehlerNummer.keine);
                _SetzeStatus(katalog);
                return _Fehler;
            }

            // Must run before the article update, because _FiltereKatalog later copies
            // DisplayKomponenten into each article subset and needs the flags on the positions
            // already set.
            _SetzeKennzeichenFuerDisplayKomponenteInKatalog();

            // Runs after the display flags and before the update so the sales region is already on
            // the catalogue head that every article subset shares.
            _PasseFuerEuLieferantenAn(parameter, katalog);

            _AktualisiereArtikelstamm();

            return _Fehler;
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Sucht alle Artikel welche Display Komponenten sind und setzt das Kennzeichen im Katalog Artikel.
        /// </summary>
        private void _SetzeKennzeichenFuerDisplayKomponenteInKatalog()
        {
            _LadeDisplayKomponenten();
            _SetzeKennzeichenFuerDisplayKomponenten();
        }

        private void _SetzeKennzeichenFuerDisplayKomponenten()
        {
            if (!_Pricat.DisplayKomponenten.Any()) {
                return;
            }
            List<Prdp> displayKomponenten = _Pricat.DisplayKomponenten.ToList();

            foreach (Prdp prdp in displayKomponenten)
            {
                // All positions with the component's EAN are flagged, including several sizes or
                // duplicates carrying the same EAN.
                List<Prip> artikel = _Pricat.Positionen.Where(x => x.prip_ean == prdp.prdp_ean_komponente).ToList();

                if (!artikel.Any())
                {
                    continue;
                }

                foreach (Prip prip in artikel)
                {
                    // Called before the flag is set, because the method returns immediately for
                    // positions already marked as display component; a position reached twice is
                    // thus filled only once.
                    _TrageHerstellerArtNrEin(prip);
                    prip.prip_displaykomponente = true;
                }
            }
        }

        private void _TrageHerstellerArtNrEin(Prip prip)
        {
            if (prip.prip_displaykomponente) {
                return;
            }
            // Normalises null or blank to an empty string so Contains and the concatenation below
            // cannot fail on null.
            if (string.IsNullOrWhiteSpace(prip.prip_herstartnr_displayartikel))
            {
                prip.prip_herstartnr_displayartikel = string.Empty;
            }

            List<Prdp> displayKomponenten =
                _Pricat.DisplayKomponenten.Where(x => x.prdp_ean_komponente == prip.prip_ean).ToList();

            foreach (Prdp prdp in displayKomponenten)
            {
                Prip displayArtikel =
                    _Pricat.Positionen.FirstOrDefault(
                        x => x.prip_key_prik == prdp.prdp_key_prik && x.prip_key_prip == prdp.prdp_key_prip);
                // Contains on the trimmed number prevents adding the same display article twice
                // when several displays use this component; as a substring test it also skips a
                // number contained in a longer one already listed.
                if (displayArtikel != null && !prip.prip_herstartnr_displayartikel.Contains(displayArtikel.prip_herst_artnr.Trim()))
                {
                    // Entries are joined as "A1, B2, " and the trailing separator is cut off
                    // below, e.g. "A1, B2".
                    prip.prip_herstartnr_displayartikel = prip.prip_herstartnr_displayartikel + displayArtikel.prip_herst_artnr.Trim() + ", ";
                }
            }

            if (string.IsNullOrWhiteSpace(prip.prip_herstartnr_displayartikel))
            {
                return;
            }
            string herstellerartNr = prip.prip_herstartnr_displayartikel.TrimEnd();
            // TrimEnd first removes the trailing space so only the final comma is left to cut.
            if (herstellerartNr.EndsWith(","))
            {
                prip.prip_herstartnr_displayartikel = herstellerartNr.Substring(0, herstellerartNr.Length - 1);
            }


        }

        /// <summary>
        /// Setzt die Display Komponenten auf den Katalog
        /// </summary>
        private void _LadeDisplayKomponenten()
        {
            // Components are only queried when at least one position is a display article;
            // otherwise an empty collection is set so later Any and Where calls need no null
            // check.
            _Pricat.DisplayKomponenten = _Pricat.Positionen.Any(x => x.prip_displayartikel)
                                             ? _PrdpService.HoleAlleFuerFilter(_ServerParameter, _ErstelleFilterFuerDisplayKomponente(_Pricat.Kopf.prik_key_prik))
                                             : new ObservableCollection<Prdp>();
        }

        /// <summary>
        /// Erstellt den Filter um alle Displaykomponenten zu einem Katalog zu finden
        /// </summary>
        /// <param name="keyPrik">Der Key zum <see cref="Prik"/> .</param>
        /// <returns>Die Filter für die Komponenten.</returns>
        private List<Filterkriterium> _ErstelleFilterFuerDisplayKomponente(int keyPrik)
        {
            return new List<Filterkriterium> { new Filterkriterium { Filtertyp = Filtertyp.Numerisch, Operator = Operator.Gleich, Tabellenfeld = "prdp_key_prik", Wert = keyPrik } };
        }

        /// <summary>
        /// Prüft ob das was im 'prik_gln_lieferant' steht, wenn ja prik_verkaufsland = "EU"
        /// </summary>
        private void _PasseFuerEuLieferantenAn(ServerParameter parameter, Prik katalog)
        {
            try
            {
                // With IposSelviro set every catalogue gets the sales region "EU" without a
                // supplier lookup.
                if (parameter.IposSelviro)
                {
                    katalog.prik_verkaufsland = "EU";
                    return;
                }
                IList<Filterkriterium> filterkriterien = _ErstelleFilterFuerLieferanten(katalog);
                ObservableCollection<Wlie> lieferanten = _WlieService.HoleAlleFuerFilter(_ServerParameter, filterkriterien);
                if (lieferanten == null || !lieferanten.Any())
                {
                    return;
                }
                // Only the first supplier found for the GLN decides; further matches are ignored.
                if (!lieferanten.First().wlie_EU_Lieferant)
                {
                    return;
                }
                katalog.prik_verkaufsland = "EU";
            }
            catch (Exception ex)
            {
                // Replaces any earlier error; the update later stops when HatFehler is true for
                // this object.
                _Fehler = new FehlerObjekt(string.Format("Fehler beim Holen des Lieferanten fuer die EU-Pruefung zum übernehmenden Katalog {0}/{1}", katalog.prik_gln_lieferant, katalog.prik_katalognr));
                LogSchreiber.SchreibeException(ex, ((_ServerParameter == null || string.IsNullOrEmpty(_ServerParameter.UserId)) ? string.Empty : _ServerParameter.UserId), "IPOS");
            }
        }

        /// <summary>
        /// Halte den Fehler für eine fehlehafte Katalog fest.
        /// </summary>
        /// <param name="katalog">Der fehlehafte Katalog.</param>
        private void _HalteFehlerFestUndSetzeStatus(Prik katalog)
        {
            // Sets the error before _SetzeStatus so the catalogue is stored with status Fehler.
            _Fehler = new FehlerObjekt("Katalog fehlhaft, die KatalogNr fehlt. KatalogKey: " + katalog.prik_key_prik);
            _SetzeStatus(katalog);
        }

        /// <summary>
        /// Prüft ob der gegebene Katalog brauchbar ist.
        /// </summary>
        /// <param name="prik">Der Katalog.</param>
        /// <returns>true bei brauchbarem Katalog.</returns>
        private bool _PruefeKatalogNummer(Prik prik)
        {
            // Catalogues in format "BTE" are accepted without a catalogue number; all others need
            // a non-blank prik_katalognr.
            if (prik.prik_format == "BTE")
            {
                return true;
            }
            return !(string.IsNullOrWhiteSpace(prik.prik_katalognr));
        }

        /// <summary>
        /// Aktualisiert den Artikelstamm aus den gegebenen Daten.
        /// </summary>
        private void _AktualisiereArtikelstamm()
        {
            // _PasseFuerEuLieferantenAn may have replaced _Fehler with an error; that error stops
            // the update at the HatFehler check below, so a failed supplier lookup blocks the
            // whole catalogue.
            _Fehler = _Fehler ?? new FehlerObjekt();
            _AktualisiereWsKatalog();
            // Deletion EANs must be registered before any article is processed, because
            // SetzeLoeschkennzeichen in _AktualisiereArtikelAus reads them for every article.
            _LoescheGroessenUndEans();
            if (_Fehler.HatFehler())
            {
                return;
            }

            // Each returned Prip is only a group key holding the grouping fields; it has no EAN or
            // key_prip, and the real sizes are fetched again per article by
            // _HolePositionenZumArtikel.
            IList<Prip> artikel = _GruppierePositionenNachArtikel();
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Katalog: " + _Pricat.Kopf.prik_katalognr + ", " + _Pricat.Kopf.prik_key_prik + " Artikel: " + artikel.Count(), _ServerParameter.UserId, "WsArtikelstamm");
            DateTime arbeitsanfang = DateTime.Now;
            // A failing article does not stop the loop; _AktualisiereArtikel logs it, marks its
            // positions as failed and continues with the next one.
            foreach (Prip artikelPosition in artikel)
            {
                _AktualisiereArtikel(artikelPosition);
            }
            // The catalogue status depends only on _Fehler as left by the last article, because
            // _AktualisiereArtikelAus starts each article with a fresh FehlerObjekt; an earlier
            // failed article does not make the catalogue Fehler.
            _SetzeStatus(_Pricat.Kopf);
            DateTime ende = DateTime.Now;
            // The average divides by 1 for an empty list to avoid a division by zero, e.g. 1200 ms
            // for 8 articles gives 150.000, for 0 articles 1200 ms itself.
            LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Katalog Fertig: " + _Pricat.Kopf.prik_katalognr + ", " + _Pricat.Kopf.prik_key_prik + " Artikel: " + artikel.Count() + " Laufzeit(ms): " + (ende - arbeitsanfang).TotalMilliseconds + " Durchschnitt: " + Math.Round((ende - arbeitsanfang).TotalMilliseconds / (!artikel.Any() ? 1 : artikel.Count()), 3), _ServerParameter.UserId, "WsArtikelstamm");
        }

        /// <summary>
        /// Lösche die fürAktion 2 gestzten Positionen.
        /// </summary>
        private void _LoescheGroessenUndEans()
        {
            // Positions with action "2" are only passed on as deletions here; the grouping and
            // per-article lookup both skip them, so they never reach the converter.
            _WsKatalogArtikelstammImplementation.ZuLoeschendePositionen = _Pricat.Positionen.Where(x => x.prip_aktion == _AktionGeloescht).ToList();
            foreach (Prip prip in _WsKatalogArtikelstammImplementation.ZuLoeschendePositionen)
            {
                // The second argument is true only when the position's manufacturer GLN equals the
                // catalogue's supplier GLN.
                _LoeschkennzeichenSetzerPreiseUndGroessen.FuegeEanDerListeHinzu(prip.prip_ean, prip.prip_gln_hersteller == _Pricat.Kopf.prik_gln_lieferant);
            }
        }
        /// <summary>
        /// Gruppiert alle Positionen nach unterschiedlichen Artikeln.
        /// </summary>
        /// <returns>alle grousierten Artikel.</returns>
        private IList<Prip> _GruppierePositionenNachArtikel()
        {
            if (_Pricat.Positionen == null)
            {
                return new List<Prip>();
            }

            // The anonymous-type key compares all ten fields by value, so two sizes differing in
            // any one field (e.g. colour) become separate articles; this key must stay identical
            // to the filter in _HolePositionenZumArtikel.
            return (from x in _Pricat.Positionen where x.prip_aktion != _AktionGeloescht group x by new { x.prip_key_prik, x.prip_gln_hersteller, x.prip_artikelname, x.prip_herst_artnr, x.prip_lief_artnr, x.prip_selviro_artnr, x.prip_lief_farbe, x.prip_eas_farbe, x.prip_wgru_eas, x.prip_wgru_fedas } into gruppe select new Prip { prip_key_prik = gruppe.Key.prip_key_prik, prip_gln_hersteller = gruppe.Key.prip_gln_hersteller, prip_artikelname = gruppe.Key.prip_artikelname, prip_herst_artnr = gruppe.Key.prip_herst_artnr, prip_lief_artnr = gruppe.Key.prip_lief_artnr, prip_selviro_artnr = gruppe.Key.prip_selviro_artnr, prip_lief_farbe = gruppe.Key.prip_lief_farbe, prip_eas_farbe = gruppe.Key.prip_eas_farbe, prip_wgru_eas = gruppe.Key.prip_wgru_eas, prip_wgru_fedas = gruppe.Key.prip_wgru_fedas }).ToList();
        }

        /// <summary>
        /// Aktualisiert den Webservice Katalog.
        /// </summary>
        private void _AktualisiereWsKatalog()
        {
            WsKatalog = _WsKatalogArtikelstammImplementation.AktualisiereWsKatalog(_ServerParameter, _Pricat.Kopf);
        }

        /// <summary>
        /// Aktualisiert den Artikel aus den gegebenen Daten.
        /// </summary>
        /// <param name="artikelPosition">Ein Artikel.</param>
        private void _AktualisiereArtikel(Prip artikelPosition)
        {
            try
            {
                _AktualisiereArtikelAus(artikelPosition);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "WsArtikelstamm");

                // Only a generic message is added here; the exception detail goes to the log.
                _Fehler.Add(new Fehler { Fehlermeldung = "Exception beim Aktualisieren eines Artikel aus einem Katalog." });
            }
        }

        /// <summary>
        /// Liest die Daten zu die gegebenen Artikelgrössen und aktualisiert den Artikel aus den <see cref="Prip"/> .
        /// </summary>
        /// <param name="artikelPosition">Eine Artikelgrösse.</param>
        private void _AktualisiereArtikelAus(Prip artikelPosition)
        {
            // Resetting here means each article is judged on its own errors only, and errors of
            // previous articles are dropped from _Fehler.
            _Fehler = new FehlerObjekt();
            Pricat teilmenge = _FiltereKatalog(artikelPosition);

            WsKatalogArtikelstamm artikelstamm = _LadeWsKatalogArtikelstamm(teilmenge.Positionen);
            // On a load failure the empty WsKatalogArtikelstamm returned is never used; the sizes
            // are marked as failed instead.
            if (_Fehler.HatFehler())
            {
                _VermerkeArtikelAktualisierungsFehler(teilmenge.Positionen.ToList());
                return;
            }

            // Deletion flags are applied to the loaded master record before conversion so the
            // converter works on the already flagged sizes and prices.
            _LoeschkennzeichenSetzerPreiseUndGroessen.SetzeLoeschkennzeichen(artikelstamm);

            _Fehler = _WsArtikelstammWandler.Wandle(_ServerParameter, teilmenge, artikelstamm);

            if (!_Fehler.HatFehler())
            {
                // Saving is skipped when conversion reported an error, so nothing partially
                // converted is stored.
                _Fehler = _WsKatalogArtikelstammImplementation.PruefeUndSpeichere(_ServerParameter, _WsKatalog, artikelstamm);
            }

            if (!_Fehler.HatFehler())
            {
                _PripService.SetzeStatus(_ServerParameter, teilmenge.Positionen.ToList(), EdifactDateiStatus.ManAuto);
            }
            else
            {

                _VermerkeArtikelAktualisierungsFehler(teilmenge.Positionen.ToList());
            }
        }

        /// <summary>
        /// Filter die Artikelposition aus dem Katalog.
        /// </summary>
        /// <param name="artikelPosition">Die Artikelposition</param>
        /// <returns>Der Katalog nur mit der gegebenen Artikelposition.</returns>
        private Pricat _FiltereKatalog(Prip artikelPosition)
        {
            List<Prip> positionen = _HolePositionenZumArtikel(artikelPosition);
            return new Pricat { Kopf = _Pricat.Kopf, Positionen = positionen, Details = _HoleDetailsZu(positionen), DisplayKomponenten = _HoleDisplayKomponentenFuer(positionen) };
        }

        /// <summary>
        /// Vermerkt einen Fehler bei Import oder Übernahme
        /// </summary>
        /// <param name="artikelgroessen">die Artikelgroessen des zu vermerkenden Artikels</param>
        private void _VermerkeArtikelAktualisierungsFehler(List<Prip> artikelgroessen)
        {
            string prips = string.Empty;
            if (artikelgroessen.Any())
            {
                // Only the first size's key is logged as a pointer to the article.
                prips = " prip: " + artikelgroessen[0].prip_key_prip;
            }
            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Katalog: " + _Pricat.Kopf.prik_katalognr + ", " + _Pricat.Kopf.prik_key_prik + " Artikel: " + artikelgroessen.Count() + prips, _ServerParameter.UserId, "WsArtikelstamm");
            _Fehler.AddRange(LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(_ServerParameter, _Fehler));
            _PripService.SetzeStatus(_ServerParameter, artikelgroessen, EdifactDateiStatus.Fehler);
        }

        /// <summary>
        /// Holt alle Artikelgroessen zum gegebenen Artikel.
        /// </summary>
        /// <param name="pos">Ein Artikel.</param>
        /// <returns>Alle Artikelpositionen zum gegebenen Artikel.</returns>
        private List<Prip> _HolePositionenZumArtikel(Prip pos)
        {
            // Same ten fields as the grouping key plus the exclusion of deleted positions; if
            // either side changes alone, articles get no sizes or wrong sizes.
            return _Pricat.Positionen.Where(x => x.prip_key_prik == pos.prip_key_prik && x.prip_gln_hersteller == pos.prip_gln_hersteller && x.prip_artikelname == pos.prip_artikelname && x.prip_herst_artnr == pos.prip_herst_artnr && x.prip_lief_artnr == pos.prip_lief_artnr && x.prip_selviro_artnr == pos.prip_selviro_artnr && x.prip_lief_farbe == pos.prip_lief_farbe && x.prip_eas_farbe == pos.prip_eas_farbe && x.prip_wgru_eas == pos.prip_wgru_eas && x.prip_wgru_fedas == pos.prip_wgru_fedas && x.prip_aktion != _AktionGeloescht).ToList();
        }

        /// <summary>
        /// Holt die Details zu den Artikelgroessen.
        /// </summary>
        /// <param name="artikelgroessen">Eine Artikelgroesse.</param>
        /// <returns>Die Details bezogen auf die Artikelgroesse.</returns>
        private List<Prim> _HoleDetailsZu(IEnumerable<Prip> artikelgroessen)
        {
            List<Prim> details = new List<Prim>();
            foreach (Prip groesse in artikelgroessen)
            {
                // Details are matched by mandant, catalogue key and position key, so only details
                // of the sizes in this article are passed on.
                details.AddRange(_Pricat.Details.Where(x => x.prim_mandant == groesse.prip_mandant && x.prim_key_prik == groesse.prip_key_prik && x.prim_key_prip == groesse.prip_key_prip));
            }
            return details;
        }

        /// <summary>
        /// Holt die Display Komponenten zu den Artikelgroessen.
        /// </summary>
        /// <param name="positionen">Die Artikelpositionen.</param>
        /// <returns>Die Details bezogen auf die Artikelpositionen.</returns>
        private IList<Prdp> _HoleDisplayKomponentenFuer(IEnumerable<Prip> positionen)
        {
            List<Prip> displayArtikel = positionen.Where(x => x.prip_displayartikel).ToList();
            if (displayArtikel.Any())
            {
                // Components are matched to the display article they belong to via mandant, prik
                // and prip keys.
                return _Pricat.DisplayKomponenten.Where(x => displayArtikel.Any(y => y.prip_mandant == x.prdp_mandant && y.prip_key_prik == x.prdp_key_prik && y.prip_key_prip == x.prdp_key_prip)).ToList();
            }
            return new List<Prdp>();

        }

        /// <summary>
        /// Holt das Artikelstamm-Objekt zu den gegebenen Artikelpositionen.
        /// </summary>
        /// <param name="artikel">Ein Artikel.</param>
        /// <returns>Das Artikel-Objekt.</returns>
        private WsKatalogArtikelstamm _LadeWsKatalogArtikelstamm(IList<Prip> artikel)
        {
            try
            {
                WsKatalogArtikelstamm artikelstamm = _WsKatalogArtikelstammImplementation.LadeFuer(_ServerParameter, _WsKatalog, artikel);
                _TrageFehlendeWerteEin(artikelstamm);
                return artikelstamm;
            }
            catch (Exception ex)
            {
                string prip = string.Empty;
                if (artikel.Any())
                {
                    prip = "prip: " + artikel[0].prip_key_prip;
                }
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Katalog: " + _Pricat.Kopf.prik_katalognr + ", " + _Pricat.Kopf.prik_key_prik + " Artikel: " + artikel.Count() + prip, _ServerParameter.UserId, "WsArtikelstamm", ex);
                _Fehler.Add(ex.Message);
                return new WsKatalogArtikelstamm();
            }
        }

        /// <summary>
        /// Trägt fehlende Werte in nötige Felder ein.
        /// </summary>
        /// <param name="wsKatalogArtikelstamm">Der Artikelstamm.</param>
        private void _TrageFehlendeWerteEin(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            wsKatalogArtikelstamm.LieferantenGln = _Pricat.Kopf.prik_gln_lieferant;
            wsKatalogArtikelstamm.ManuelleArtikel = _Pricat.Kopf.prik_manuelle_artikel;
            wsKatalogArtikelstamm.KatalogHerkunft = _WsKatalog.wkat_herkunft;
        }

        /// <summary>
        /// Holt alle <see cref="Prip"/> die im Katalog liegen.
        /// </summary>
        /// <param name="katalog">Der <see cref="Prik"/>.</param>
        /// <returns>Alle <see cref="Prip"/> des Katalogs.</returns>
        private IList<Prip> _HoleAllePositionenZumKatalog(Prik katalog)
        {
            IList<Filterkriterium> filterkriterien = _ErstelleFilterFuerPositionen(katalog);
            return _PripService.HoleAlleFuerFilter(_ServerParameter, filterkriterien);
        }

        /// <summary>
        /// Erstellt den Filter um alle Positionen zu einem Katalog zu finden
        /// </summary>
        /// <param name="katalog">Der <see cref="Prik"/> .</param>
        /// <returns>Die Filter für die Positionen.</returns>
        private IList<Filterkriterium> _ErstelleFilterFuerPositionen(Prik katalog)
        {
            return new List<Filterkriterium>
                {
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Numerisch,
                            Operator = Operator.Gleich,
                            Tabellenfeld = "prip_key_prik",
                            Wert = katalog.prik_key_prik
                        },
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Numerisch,
                            Operator = Operator.GroesserAls,
                            Tabellenfeld = "prip_ean",
                            Wert = string.Empty
                        }
                };
        }

        /// <summary>
        /// Erstellt den Filter um den Lieferanten zu finden
        /// </summary>
        /// <param name="katalog">Der <see cref="Prik"/> .</param>
        /// <returns>Die Filter für die Positionen.</returns>
        private IList<Filterkriterium> _ErstelleFilterFuerLieferanten(Prik katalog)
        {
            return new List<Filterkriterium>
                {
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Numerisch,
                            Operator = Operator.Gleich,
                            Tabellenfeld = "wlie_gln",
                            Wert = katalog.prik_gln_lieferant
                        }
                };
        }

        /// <summary>
        /// Holt alle <see cref="Prim"/> die im Katalog liegen.
        /// </summary>
        /// <param name="katalog">Der <see cref="Prik"/>.</param>
        /// <returns>Alle <see cref="Prim"/> des Katalogs.</returns>
        private IList<Prim> _HoleAlleDetailsZumKatalog(Prik katalog)
        {
            IList<Filterkriterium> filterkriterien = _ErstelleFilterFuerDetails(katalog);
            return _PrimService.HoleAlleFuerFilter(_ServerParameter, filterkriterien);
        }

        /// <summary>
        /// Erstellt den Filter um alle Positionen zu einem Katalog zu finden
        /// </summary>
        /// <param name="katalog">Der <see cref="Prik"/> .</param>
        /// <returns>Die Filter für die Positionen.</returns>
        private IList<Filterkriterium> _ErstelleFilterFuerDetails(Prik katalog)
        {
            return new List<Filterkriterium>
                {
                    new Filterkriterium
                        {
                            Filtertyp = Filtertyp.Numerisch,
                            Operator = Operator.Gleich,
                            Tabellenfeld = "prim_key_prik",
                            Wert = katalog.prik_key_prik
                        }
                };
        }

        /// <summary>
        /// Ändert den Status des gegebenen Katalogs.
        /// </summary>
        /// <param name="katalog">Der Katalog.</param>
        private void _SetzeStatus(Prik katalog)
        {
            // The status follows whatever _Fehler holds at call time, so this must be called after
            // the error for this step has been set.
            EdifactDateiStatus status = (_Fehler.HatFehler()) ? EdifactDateiStatus.Fehler : EdifactDateiStatus.ManAuto;
            _PrikService.SetzeStatus(_ServerParameter, katalog, status);
        }

        /// <summary>
        /// prüft die Server-Parameter und prik
        /// </summary>
        /// <param name="parameter">die ServerParameter</param>
        /// <param name="katalog">die prik</param>
        private void _PruefeParameter(ServerParameter parameter, Prik katalog)
        {
            if (parameter == null) throw new ArgumentNullException("parameter");
            if (katalog == null) throw new ArgumentNullException("katalog");
            // _ServerParameter is stored only after both checks, and every service call below uses
            // this field rather than the argument.
            _ServerParameter = parameter;
        }
        #endregion
    }
}
