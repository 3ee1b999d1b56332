/*
 * Transfers the prices of all Pricat positions into the Preise list of a WsKatalogArtikelstamm,
 * matching sizes and prices by EAN after EntferneFuehrendeNullen. A position with no matching size
 * in Groessen is skipped with a trace log entry; otherwise the matching price is updated or a new
 * one is added. Afterwards, every price whose EAN matches no position is marked Geloescht. Prices
 * added in the first step always match a position, so this order keeps them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class WkprWandler : IWandler
    {
        protected WsKatalogArtikelstamm _WsKatalogArtikelstamm;
        protected IList<Prip> _Artikel;
        private ServerParameter _Parameter;
        private readonly ISteuerErmittler _SteuerErmittler;

        public WkprWandler(ISteuerErmittler steuerErmittler)
        {
            _SteuerErmittler = steuerErmittler;
        }

        public WkprWandler()
        {
            _SteuerErmittler = new SteuerErmittler();
        }

        public void Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _SpeichereParameter(parameter, artikel, wsKatalogArtikelstamm);

            _TragePreiseInWebserviceKatalogArtikelEin();
            _EntferneDieNichtMehrInAktuellenKatalogVorhandenenenPreise();
        }

        private void _EntferneDieNichtMehrInAktuellenKatalogVorhandenenenPreise()
        {
            foreach (Wkpr preis in _WsKatalogArtikelstamm.Preise)
            {
                if (_IstPositionNichtInAktuellenKatalog(preis))
                    preis.Status = ElementStatus.Geloescht;
            }
        }

        private bool _IstPositionNichtInAktuellenKatalog(Wkpr wkpr)
        {
            string eanohnefuehrendeNull = wkpr.wkpr_ean.EntferneFuehrendeNullen();

            // All() on an empty position list returns true, so a Pricat without positions marks
            // every existing price Geloescht. The stored EAN is cleaned here rather than read from
            // wkpr_ean_bereinigt.
            return _Artikel.All(x => x.prip_ean.EntferneFuehrendeNullen() != eanohnefuehrendeNull);
        }

        private void _TragePreiseInWebserviceKatalogArtikelEin()
        {
            foreach (Prip prip in _Artikel.Where(prip => _IstPosRefVorhanden(prip.prip_ean)))
            {
                _AktuallisiereDiePreise(prip);
            }
        }

        private void _AktuallisiereDiePreise(Prip prip)
        {
            // Runs before the price lookup, so a position without a valid purchase price throws
            // before any new Wkpr is added. The exception ends the whole Wandle call, leaving
            // earlier positions updated and the deletion step not run.
            _PruefeKatalogpreis(prip);

            string eanohnefuehrendeNull = prip.prip_ean.EntferneFuehrendeNullen();

            Wkpr preis = _WsKatalogArtikelstamm.Preise.FirstOrDefault(x => x.wkpr_ean_bereinigt == eanohnefuehrendeNull)
                            ?? _TrageNeuenPreisEin();

            _TragePreiseVonPripInWkprEin(prip, preis);
        }

        private Wkpr _TrageNeuenPreisEin()
        {
            Wkpr wkpr = _ErstelleLeerenPreis();
            _WsKatalogArtikelstamm.Preise.Add(wkpr);
            return wkpr;
        }

        private void _TragePreiseVonPripInWkprEin(Prip prip, Wkpr wkpr)
        {
            // Only a new price takes the position's EAN; an existing price keeps its own, and the
            // cleaned EAN is recomputed from whichever is kept.
            wkpr.wkpr_ean = wkpr.Status == ElementStatus.Neu ? prip.prip_ean : wkpr.wkpr_ean;
            wkpr.wkpr_ean_bereinigt = wkpr.wkpr_ean.EntferneFuehrendeNullen();
            wkpr.wkpr_ek_waer = prip.prip_ek_waer;
            wkpr.wkpr_ek_brutto = prip.prip_ek_brutto;
            wkpr.wkpr_vk_waer = prip.prip_vk_waer;
            wkpr.wkpr_vk_soll = prip.prip_vk_soll;
            _TrageMwstEin(prip, wkpr);
            // Clears any pending delete flag, so WkprImplementation.SpeichereListe treats a price
            // that reappears in the catalog as one to save.
            wkpr.SollGeloeschtWerden = false;
        }

        private void _TrageMwstEin(Prip prip, Wkpr wkpr)
        {
            // A catalog without Verkaufsland is looked up as "DE"; when ErmittleMwst returns null,
            // the price keeps its previous Mwst rate and flag.
            string verkaufsland = _WsKatalogArtikelstamm.Verkaufsland ?? "DE";
            Wust wust = _SteuerErmittler.ErmittleMwst(_Parameter, verkaufsland, prip.prip_mwst_proz);
            if (wust != null)
            {
                wkpr.wkpr_mwst_proz = wust.wust_wert;
                wkpr.wkpr_mwst_kz = (byte) wust.wust_kz;
            }
        }

        /// <summary>
        /// Only a present, positive gross purchase price passes: 12.50 passes, while 0, a negative
        /// value or null throws with the EAN in the message.
        /// </summary>
        internal void _PruefeKatalogpreis(Prip prip)
        {
            if (_IstEinkaufpreisGueltig(prip))
                return;

            string meldung = "Preise wurden nicht aktualisiert (Preis nicht vorhanden)! Ean: " + prip.prip_ean;
            throw new Exception(meldung);
        }

        private bool _IstEinkaufpreisGueltig(Prip prip)
        {
            if (prip.prip_ek_brutto.HasValue)
                return prip.prip_ek_brutto > 0 && prip.prip_ek_brutto.HasValue;
            return false;
        }

        private bool _IstPosRefVorhanden(string ean)
        {
            string eanohnefuehrendeNull = ean.EntferneFuehrendeNullen();
            // A price is only written for EANs that exist as a size of the catalog article.
            var wagr = _WsKatalogArtikelstamm.Groessen.FirstOrDefault(x => x.wagr_ean_bereinigt == eanohnefuehrendeNull);

            if (wagr == null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Trace, "Preise wurden nicht aktualisiert (PosRef nicht vorhanden)! Ean: " + ean, _Parameter.UserId, "IPOS");
            }

            return wagr != null;
        }

        private Wkpr _ErstelleLeerenPreis()
        {
            // The three keys are copied from Katalogartikel, which must therefore be set whenever
            // a new price is needed.
            return new Wkpr
            {
                Status = ElementStatus.Neu,
                wkpr_key_wart = _WsKatalogArtikelstamm.Katalogartikel.waka_key_wart,
                wkpr_key_wkat = _WsKatalogArtikelstamm.Katalogartikel.waka_key_wkat,
                wkpr_key_waka = _WsKatalogArtikelstamm.Katalogartikel.waka_key_waka,
                SollGeloeschtWerden = false
            };
        }

        private void _SpeichereParameter(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _Artikel = artikel.Positionen;
            _WsKatalogArtikelstamm = wsKatalogArtikelstamm;
            _Parameter = parameter;
        }
    }
}
