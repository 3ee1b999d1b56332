/*
 * Reconciles the size rows (Wagr) of a web-service catalogue article with the positions of an
 * incoming Pricat article. Wandle stores its three inputs in fields and then, in a fixed order,
 * corrects the position sizes and resets all position references when the size set changed or
 * references are missing or duplicated. It then copies each position's size data into a matching
 * or newly added Wagr, and finally passes the catalogue article to the size-range updater and the
 * size determiner. Each call to Wandle overwrites the shared fields, so the private steps only
 * work after _SpeichereParameter has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class WagrWandler : IWandler
    {
        /// <summary>
        /// Limit for size strings. A longer supplier size is cut to 15 characters, and an exception
        /// is thrown only when both the supplier size and the FEDAS size exceed it.
        /// </summary>
        private const int _MaxGroessenLaenge = 15;
        private readonly IGroessenErmittler _GroessenErmittler;
        private readonly IGroessengangAktualisierer _GroessengangAktualisierer;
        /// <summary>
        /// Holds the Pricat's own position list, so the size corrections below change the caller's
        /// Pricat objects in place.
        /// </summary>
        private IList<Prip> _Artikelgroessen;
        private WsKatalogArtikelstamm _WsKatalogArtikelstamm;
        private ServerParameter _ServerParameter;

        /// <summary>
        /// Uses the concrete helpers; the second constructor lets callers supply their own.
        /// </summary>
        public WagrWandler()
            :
            this(new GroessenErmittler(), new GroessengangAktualisierer())
        {
        }

        public WagrWandler(IGroessenErmittler groessenErmittler, IGroessengangAktualisierer groessengangAktualisierer)
        {
            _GroessenErmittler = groessenErmittler;
            _GroessengangAktualisierer = groessengangAktualisierer;
        }

        /// <summary>
        /// The order matters. Sizes must be filled and one-size values replaced before the
        /// comparisons in later steps, or a position with FEDAS size "ONE SIZE" would never match a
        /// stored "-" and would count as new. The size range is updated last so that it sees the
        /// final Groessen list.
        /// </summary>
        public void Wandle(ServerParameter parameter,
            global::GlobaleDefinitionen.Pricat artikel,
            global::GlobaleDefinitionen.WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {

            _SpeichereParameter(parameter, artikel, wsKatalogArtikelstamm);

            _KorrigierePripGroessen();

            _SetzePosRefsZurueckBeiHinzugefuegtenGroessen();

            _TrageGroesseInWebserviceKatalogArtikelEin();

            _ErmittleDenGroessengang();
        }

        private void _SpeichereParameter(
            global::GlobaleDefinitionen.ServerParameter parameter, global::GlobaleDefinitionen.Pricat artikel,
            global::GlobaleDefinitionen.WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _ServerParameter = parameter;
            _Artikelgroessen = artikel.Positionen;
            _WsKatalogArtikelstamm = wsKatalogArtikelstamm;
        }

        private void _KorrigierePripGroessen()
        {
            // Fills and length-checks each position first; the one-size replacement below relies
            // on FEDAS sizes already being filled.
            foreach (var prip in this._Artikelgroessen)
            {
                this._PruefeUndKorrigiereGroessen(prip);
            }

            // One-size values are replaced by "-" for every catalogue origin except Bte. Comparison
            // with the stored sizes therefore sees "-" for those origins.
            if (this._WsKatalogArtikelstamm.KatalogHerkunft != (short) WkatHerkunft.Bte)
                _ErsetzeOneSize();
        }


        private void _ErsetzeOneSize()
        {
            foreach (var prip in _Artikelgroessen.Where(g => _IstOneSizeGroesse(g.prip_fedas_groesse)))
            {
                prip.prip_fedas_groesse = "-";
            }
        }

        /// <summary>
        /// Case-insensitive through ToUpper, but only exact matches count, so a value with
        /// surrounding spaces is not treated as one size.
        /// </summary>
        private bool _IstOneSizeGroesse(string groesse)
        {
            groesse = groesse.ToUpper();
            return groesse == "ONESIZE"
                || groesse == "ONE SIZE"
                || groesse == "ONE S"
                || groesse == "ONE"
                || groesse == "ONES"
                || groesse == "NOSIZE"
                || groesse == "O.GR."
            ;
        }

        /// <summary>
        /// Creates an empty Groessen list when there is none, because the checks and the later
        /// steps call Count, Any and Add on it. If any of the three conditions holds, every row's
        /// wagr_pos_ref is set to 0; otherwise the existing references stay.
        /// </summary>
        private void _SetzePosRefsZurueckBeiHinzugefuegtenGroessen()
        {
            if (this._WsKatalogArtikelstamm.Groessen == null)
            {
                this._WsKatalogArtikelstamm.Groessen = new List<global::GlobaleDefinitionen.Wagr>();
            }

            // Short-circuits, so the duplicate check and its log warning run only when there are
            // no new sizes and no missing references.
            if (!_GibtEsNeueGroessen(this._WsKatalogArtikelstamm, this._Artikelgroessen)
                && !_GibtEsGroessenOhnePosRef()
                && !_GibtEsDoppeltePosRefs())
            {
                return;
            }

            foreach (var wagr in _WsKatalogArtikelstamm.Groessen)
            {
                wagr.wagr_pos_ref = 0;
            }
        }

        private bool _GibtEsGroessenOhnePosRef()
        {
            // Treats both null and 0 as a missing reference.
            return _WsKatalogArtikelstamm.Groessen.Any(
                x => x.wagr_pos_ref == 0 || x.wagr_pos_ref == null);
        }

        /// <summary>
        /// A size counts as new when there are fewer stored rows than positions, or when some
        /// position's FEDAS size matches no stored row, or its EAN passed through
        /// EntferneFuehrendeNullen matches no stored wagr_ean_bereinigt.
        /// </summary>
        private bool _GibtEsNeueGroessen(global::GlobaleDefinitionen.WsKatalogArtikelstamm wsKatalogArtikelstamm,
            IList<Prip> artikelgroessen)
        {
            // Only a shortfall counts here: more stored rows than positions does not make a size
            // new, unlike the parameterless overload.
            bool neueGroessen = wsKatalogArtikelstamm.Groessen.Count() < artikelgroessen.Count();
            neueGroessen = neueGroessen || artikelgroessen.Any(prip => wsKatalogArtikelstamm.Groessen.All(x =>
                x.wagr_groesse_fedas != prip.prip_fedas_groesse) ||
                    (wsKatalogArtikelstamm.Groessen.All(x => x.wagr_ean_bereinigt != prip.prip_ean.EntferneFuehrendeNullen()))
            );
            return neueGroessen;
        }

        private bool _GibtEsDoppeltePosRefs()
        {
            // Compares every row with every row. Two rows whose reference is null, or both 0, also
            // count as duplicates.
            var gibtEsDoppeltePosRefs =
                this._WsKatalogArtikelstamm.Groessen.Any(x => this._WsKatalogArtikelstamm.Groessen.Count(
                    y => y.wagr_pos_ref == x.wagr_pos_ref) > 1);
            if (gibtEsDoppeltePosRefs)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "GibtEsDoppeltePosRefs - Doppelte PosRefs... ", "xxxx", "WagrWandler");
            }

            return gibtEsDoppeltePosRefs;
        }

        /// <summary>
        /// Skips updating only when Groessen exists, the first position's manufacturer GLN differs
        /// from the supplier GLN, and no size is new by the stricter check. It reads
        /// _Artikelgroessen[0], so it needs at least one position.
        /// </summary>
        private void _TrageGroesseInWebserviceKatalogArtikelEin()
        {
            if (this._WsKatalogArtikelstamm.Groessen != null
                && this._Artikelgroessen[0].prip_gln_hersteller !=
                this._WsKatalogArtikelstamm.LieferantenGln
                && !this._GibtEsNeueGroessen())
            {
                return;
            }

            foreach (var prip in this._Artikelgroessen)
            {
                this._AktualisiereDieGroesse(prip);
            }
        }

        /// <summary>
        /// Stricter than the two-argument overload. Any difference in count counts as new, and the
        /// supplier size is also compared with wagr_groesse.
        /// </summary>
        private bool _GibtEsNeueGroessen()
        {
            if (_WsKatalogArtikelstamm.Groessen.Count() != _Artikelgroessen.Count())
            {
                return true;
            }

            var groessenSindNeu =
                _Artikelgroessen.Any(
                    prip =>
                        (
                            _WsKatalogArtikelstamm.Groessen.All(x => x.wagr_groesse != prip.prip_lief_groesse)
                            || _WsKatalogArtikelstamm.Groessen.All(x =>
                                x.wagr_groesse_fedas != prip.prip_fedas_groesse) ||
                            _WsKatalogArtikelstamm.Groessen.All(x => x.wagr_ean_bereinigt != prip.prip_ean.EntferneFuehrendeNullen())
                        )
                    );
            return groessenSindNeu;
        }

        /// <summary>
        /// Matches only on the cleaned EAN, and the first match wins. A position without a match
        /// gets a new row appended to Groessen.
        /// </summary>
        private void _AktualisiereDieGroesse(global::GlobaleDefinitionen.Prip prip)
        {
            var wagr = _WsKatalogArtikelstamm.Groessen
                .FirstOrDefault(x => x.wagr_ean_bereinigt == prip.prip_ean.EntferneFuehrendeNullen());
            if (wagr == null)
            {
                wagr = _TrageNeueGroesseEin();
            }

            _TrageDieGroesseVonPripInWagrEin(prip, wagr);
        }

        private Wagr _TrageNeueGroesseEin()
        {
            var neuerWagr = _ErstelleLeereGroesse();
            _WsKatalogArtikelstamm.Groessen.Add(neuerWagr);
            return neuerWagr;
        }

        private static void _TrageDieGroesseVonPripInWagrEin(global::GlobaleDefinitionen.Prip prip, Wagr wagr)
        {
            // Only new rows take the EAN from the position. Existing rows keep their stored EAN,
            // and the cleaned EAN is recomputed from it.
            wagr.wagr_ean = (wagr.Status == ElementStatus.Neu)
                ? prip.prip_ean
                : wagr.wagr_ean;
            wagr.wagr_ean_bereinigt = wagr.wagr_ean.EntferneFuehrendeNullen();
            wagr.wagr_groesse = prip.prip_lief_groesse;
            // Stores the FEDAS size trimmed, and a null FEDAS size as an empty string.
            wagr.wagr_groesse_fedas = prip.prip_fedas_groesse == null
                ? string.Empty
                : prip.prip_fedas_groesse.Trim();
            // Every row touched here is marked as kept.
            wagr.SollGeloeschtWerden = false;
        }

        private void _PruefeUndKorrigiereGroessen(global::GlobaleDefinitionen.Prip prip)
        {
            _PruefeUndErgaenzePripFedasGroesse(prip);


            // Example: a supplier size of 18 characters with a FEDAS size of 3 passes the check,
            // and the supplier size is then cut to 15. A long FEDAS size alone is left as it is.
            if (prip.prip_fedas_groesse.Length > _MaxGroessenLaenge
                && prip.prip_lief_groesse.Length > _MaxGroessenLaenge)
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("Hersteller- ({0}) und Fedasgröße ({1}) für prik-/prip-Key {2}/{3} zu groß",
                        prip.prip_lief_groesse, prip.prip_fedas_groesse, prip.prip_key_prik, prip.prip_key_prip));
            }

            prip.prip_lief_groesse = prip.prip_lief_groesse.KuerzeAuf(
                _MaxGroessenLaenge);
        }

        private void _PruefeUndErgaenzePripFedasGroesse(global::GlobaleDefinitionen.Prip prip)
        {
            // An empty FEDAS size takes the supplier size, so the one-size check and the
            // comparisons work on a value.
            if (string.IsNullOrEmpty(prip.prip_fedas_groesse))
            {
                prip.prip_fedas_groesse = prip.prip_lief_groesse;
            }
        }

        /// <summary>
        /// New rows get status Neu, which makes _TrageDieGroesseVonPripInWagrEin take the
        /// position's EAN. They also get the article key from Katalogartikel, which must not be
        /// null.
        /// </summary>
        private Wagr _ErstelleLeereGroesse()
        {
            var neuerWagr = new Wagr();
            neuerWagr.Status = global::GlobaleDefinitionen.ElementStatus.Neu;
            neuerWagr.wagr_key_wart = _WsKatalogArtikelstamm.Katalogartikel.waka_key_wart;

            return neuerWagr;
        }

        private void _ErmittleDenGroessengang()
        {
            // The size range is updated before the sizes are determined, both on the same
            // catalogue article.
            _GroessengangAktualisierer.Aktualisiere(_ServerParameter, _WsKatalogArtikelstamm);
            _GroessenErmittler.ErmittleFuer(_ServerParameter, _WsKatalogArtikelstamm);
        }
    }
}
