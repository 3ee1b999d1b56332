/*
 * Determines a Groessengang for a catalogue article from its size texts and the supplier values on
 * the Herstellerartikel, using an IGroessengangSucher. ErmittleFuer copies the needed article
 * fields into this instance and skips articles that are not new and already carry positive
 * references on every size. Otherwise it replaces a "xx.xx" wart_gg_fedas by wart_gg, then
 * searches. On success the Groessengang is written through the base class and the finder's Typ is
 * stored as GgErmittlerTyp, which GroessenErmittler later uses to pick an IPosRefErmittler. On
 * failure an info log entry lists the sizes. Per-call state lives in fields, so one instance
 * should not serve two calls at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen.EDI;

namespace ElvoNex.Implementationen.WebService
{
    public class GroessengangErmittler : GroessengangErmittlerBasis, IGroessengangErmittler
    {
        private readonly IGroessengangSucher _GroessengangSucher;

        /// <summary>
        /// Alias des Lieferanten
        /// </summary>
        private string _WakaWgruEas;
        /// <summary>
        /// Größengang der vom Lieferanten im EDIFAKT mitgeliefert wird.
        /// </summary>
        private string _WartGgFedas;
        /// <summary>
        /// Artikelgruppe Lieferant.
        /// </summary>
        private string _WartWgruFedas;

        #region Konstruktor

        public GroessengangErmittler() : this(new GroessengangSucher()) { }

        public GroessengangErmittler(IGroessengangSucher groessengangSucher)
        {
            _GroessengangSucher = groessengangSucher;
        }

        public GroessengangErmittler(IFabrik fabrik)
        {
            _GroessengangSucher = new GroessengangSucher(fabrik);
        }
        #endregion

        #region Implementierung der IGroessengangErmittler-Schnittstelle
        public override void ErmittleFuer(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<string> artikelgroessen)
        {
            // These three steps run before the early return, so they apply to skipped articles
            // too.
            _PruefeParameter(parameter);
            _UebernehmeWerteAus(wsKatalogArtikelstamm);
            _SetzeGgErmittlerTypZurueckIn();

            if (wsKatalogArtikelstamm.Herstellerartikel.Status != ElementStatus.Neu
                && wsKatalogArtikelstamm.Groessen.All(x => x.wagr_pos_ref > 0))
            {
                return;
            }

            // The search uses _WartGgFedas, copied before this replacement, so it still sees the
            // original value; only the article itself is changed.
            _ErsetzeFedasGgDurchLieferantenGgWennNichtGesetzt();
            _ErmittleFuer(artikelgroessen);

        }
        #endregion

        #region private Methoden

        private void _UebernehmeWerteAus(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _WsKatalog = wsKatalogArtikelstamm;

            _WakaWgruEas = _WsKatalog.Herstellerartikel.wart_wgru_eas;
            _WartGgFedas = _WsKatalog.Herstellerartikel.wart_gg_fedas;
            _WartWgruFedas = _WsKatalog.Herstellerartikel.wart_wgru_fedas;
        }

        private void _ErsetzeFedasGgDurchLieferantenGgWennNichtGesetzt()
        {
            // A null value is treated as empty and so never counts as unset; the comparison is
            // ordinal after trimming.
            var wartGgFedas = _WsKatalog.Herstellerartikel.wart_gg_fedas ?? string.Empty;

            // XX.XX bedeutet, kein Größengang gesetzt
            if (!string.Equals(wartGgFedas.Trim(), "xx.xx"))
            {
                return;
            }

            _WsKatalog.Herstellerartikel.wart_gg_fedas = _WsKatalog.Herstellerartikel.wart_gg;
        }

        private void _ErmittleFuer(IList<string> artikelgroessen)
        {
            _SuchUndSetzeGg(artikelgroessen);
            // Assumes at least one size, since an empty Groessen list makes this index throw. Only
            // the first size's article key appears in the log text.
            _AbschlussmeldungErstellen(_WsKatalog.Groessen[0], artikelgroessen);
        }

        private void _SuchUndSetzeGg(IList<string> artikelgroessen)
        {
            _Groessengang = _GroessengangSucher.Suche(_ServerParameter, artikelgroessen, _WartGgFedas, _WartWgruFedas, _WakaWgruEas);

            if (!_GroessengangSucher.WurdeEinGroessengangErmittelt())
            {
                return;
            }

            _TrageGroessengangEin();
            _WsKatalog.GgErmittlerTyp = _GroessengangSucher.Typ;
        }

        private void _AbschlussmeldungErstellen(Wagr wagr, IEnumerable<string> artikelgroessen)
        {
            // Unnötig zu loggen, wenn ein Größengang ermittelt wurde.
            if (_GroessengangSucher.WurdeEinGroessengangErmittelt())
            {
                return;
            }

            LogSchreiber.SchreibeLogEintrag(
                LogLevel.Info,
                $"Es wurde kein Größengang fuer Artikel KeyWart = {wagr.wagr_key_wart}  fuer die Größen ({_ErstelleGroessenliste(artikelgroessen)}) gefunden.",
                _ServerParameter.UserId,
                "GroessengangErmittler");
        }
        #endregion private Methoden
    }
}
