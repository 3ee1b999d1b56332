/*
 * Copies article-level data from the first Pricat position into the catalogue article of the
 * web-service catalogue record. The EAS and FEDAS goods groups go through _EasFedasWandler, whose
 * Eas and Fedas properties are read after its Wandle call, so that call has to come first. Missing
 * dates fall back to their counterparts, the season year and season parameter are derived from the
 * season info when they are absent, and the description gets display suffixes.
 */
using System;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class WakaWandler : IWandler
    {
        /// <summary>
        /// Upper length of waka_bez after the display suffixes are added.
        /// </summary>
        private const int _MaxBezeichnungLaenge = 512;
        private readonly IEasFedasWandler _EasFedasWandler;

        public WakaWandler() : this(new EasFedasWandler())
        {
        }

        public WakaWandler(IEasFedasWandler easFedasWandler)
        {
            _EasFedasWandler = easFedasWandler;
        }

        public void Wandle(ServerParameter parameter, global::GlobaleDefinitionen.Pricat artikel,
            global::GlobaleDefinitionen.WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            // Article data comes only from the first position; an empty list makes First throw.
            var prip = artikel.Positionen.First();
            var waka = wsKatalogArtikelstamm.Katalogartikel;

            _EasFedasWandler.Wandle(prip.prip_wgru_eas, prip.prip_wgru_fedas);
            waka.waka_displayartikel = prip.prip_displayartikel;
            waka.waka_artnr = prip.prip_lief_artnr;
            // Each date falls back to its counterpart: order-until uses deliver-until when it is
            // null, and the reverse is also done further down.
            waka.waka_bestellbar_bis = _NehmeGueltigesDatum(prip.prip_bestellbar_bis,
                prip.prip_lieferbar_bis);
            waka.waka_bestellbar_von = _NehmeGueltigesDatum(prip.prip_bestellbar_von,
                prip.prip_lieferbar_von);
            waka.waka_bestelleinheit = prip.prip_bestelleinheit;
            waka.waka_bez = prip.prip_beschreibung;
            waka.waka_bildname = prip.prip_bildname;
            // Takes the EAS colour only when it is at most three characters after trimming, and
            // stores it untrimmed. Otherwise the previous value on waka stays.
            if (prip.prip_eas_farbe != null && prip.prip_eas_farbe.Trim().Length <= 3)
                waka.waka_eas_farbe = prip.prip_eas_farbe;
            waka.waka_farb_bez = prip.prip_lief_farbe_bez;
            waka.waka_farbe = prip.prip_lief_farbe;
            waka.waka_gg = prip.prip_lief_gg;
            waka.waka_gg_fedas = prip.prip_fedas_gg;
            waka.waka_land = prip.prip_ursprungsland;
            waka.waka_lieferbar_bis = _NehmeGueltigesDatum(prip.prip_lieferbar_bis,
                prip.prip_bestellbar_bis);
            waka.waka_lieferbar_von = _NehmeGueltigesDatum(prip.prip_lieferbar_von,
                prip.prip_bestellbar_von);
            waka.waka_marke = prip.prip_marke;
            waka.waka_material = prip.prip_material_id;
            waka.waka_material_bez = prip.prip_lief_material;
            waka.waka_mindestbestellmenge = prip.prip_mindestbestellmenge;
            waka.waka_modell = prip.prip_artikelname;
            waka.waka_nachlieferung = prip.prip_nachlieferung;
            waka.waka_saison_info = prip.prip_saison_info;
            waka.waka_saison_jahr = _ErmittelSaisonJahrAus(prip);
            waka.waka_saison_name = prip.prip_saison_name;
            waka.waka_saison_parameter = _WandleSaisonParameter(prip);
            waka.waka_vpe1 = prip.prip_vpe1;
            waka.waka_vpe2 = prip.prip_vpe2;
            waka.waka_vpe3 = prip.prip_vpe3;
            waka.waka_vpe4 = prip.prip_vpe4;
            waka.waka_vpe5 = prip.prip_vpe5;
            waka.waka_wgru_eas = _EasFedasWandler.Eas;
            waka.waka_wgru_fedas = _EasFedasWandler.Fedas;
            // Caps the supplier colour at 20 characters for the variant field.
            waka.waka_ausfuehrung = _LeftString(prip.prip_lief_farbe, 20);
            waka.waka_nos_faehig = prip.prip_nos_aktiv;

            // Runs after waka_bez is set, so the suffixes are attached to the new description.
            _KennzeichneArtikelAlsDisplayElement(waka, artikel);
        }

        /// <summary>
        /// A display article gets " Displayartikel" and returns at once. Otherwise the first
        /// position flagged as a display component appends its manufacturer article number, and the
        /// result is cut to 512 characters.
        /// </summary>
        private void _KennzeichneArtikelAlsDisplayElement(Waka waka, global::GlobaleDefinitionen.Pricat artikel)
        {
            if (waka.waka_displayartikel)
            {
                waka.waka_bez = waka.waka_bez + " Displayartikel";
                return;
            }

            var dispalyKomponente = artikel.Positionen.FirstOrDefault(x => x.prip_displaykomponente);
            if (dispalyKomponente != null)
            {
                waka.waka_bez = waka.waka_bez + "  Displaykomponente von " +
                                dispalyKomponente.prip_herstartnr_displayartikel;
            }

            waka.waka_bez = waka.waka_bez.KuerzeAuf(_MaxBezeichnungLaenge);
        }

        /// <summary>
        /// Returns the first non-null date, or null when both are null.
        /// </summary>
        private DateTime? _NehmeGueltigesDatum(DateTime? datum1, DateTime? datum2)
        {
            return datum1 ?? datum2;
        }

        private string _LeftString(string text, int laenge)
        {
            if (text == null || text.Length <= laenge)
                return text;

            return text.Substring(0, 20);
        }

        /// <summary>
        /// An explicit season year wins. Otherwise the season info must have at least four
        /// characters.
        /// </summary>
        private short? _ErmittelSaisonJahrAus(global::GlobaleDefinitionen.Prip prip)
        {
            if (prip.prip_saison_jahr != null)
                return prip.prip_saison_jahr;

            if (string.IsNullOrWhiteSpace(prip.prip_saison_info) || prip.prip_saison_info.Length < 4)
                return null;

            // Reads characters 3 and 4 as the year within 2000. For example, "FS24" gives 2024.
            // Non-digits give no year.
            short jahrTeil;
            if (!short.TryParse(prip.prip_saison_info.Substring(2, 2), out jahrTeil))
                return null;
            // short.TryParse accepts a sign or leading whitespace, so "FS-1" gives 1999 and "FS 5"
            // gives 2005.
            int saisonJahr = jahrTeil;
            saisonJahr = saisonJahr + 2000;
            return (short)saisonJahr;
        }

        /// <summary>
        /// The season prefix comes from the explicit parameter, or else from the first two
        /// characters of the season info. FS and SS map to Saison1, HW and AW to Saison2, and
        /// anything else, including lowercase, to KeineSaison. The result is returned as the enum's
        /// number in invariant culture.
        /// </summary>
        private string _WandleSaisonParameter(global::GlobaleDefinitionen.Prip prip)
        {
            var saisonKuerzel = prip.prip_saison_parameter;
            if (string.IsNullOrWhiteSpace(saisonKuerzel) && !string.IsNullOrWhiteSpace(prip.prip_saison_info))
                saisonKuerzel = prip.prip_saison_info.Substring(0, 2);

            switch (saisonKuerzel)
            {
                case "FS":
                case "SS":
                    return ((int)Saisonparameter.Saison1).ToString(CultureInfo.InvariantCulture);
                case "HW":
                case "AW":
                    return ((int)Saisonparameter.Saison2).ToString(CultureInfo.InvariantCulture);
                default:
                    return ((int)Saisonparameter.KeineSaison).ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
