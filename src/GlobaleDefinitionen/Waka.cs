/*
 * Data object for one catalogue article row. It holds descriptive texts, EAS and FEDAS codes,
 * season data, order and delivery windows, packaging units and several flags, with Status coming
 * from IAbbildung.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WakaMapper.
    /// </summary>
    public class Waka : IAbbildung
    {
        /// <summary>
        /// The pair waka_key_wkat and waka_key_waka matches KatalogKey and ArtikelKey of
        /// KatalogArtikelSchluessel; IWakaService can also look an article up by Wkat and Wart key.
        /// </summary>
        public int waka_key_wkat { get; set; }
        public int waka_key_wart { get; set; }
        public int waka_key_waka { get; set; }
        public string waka_artnr { get; set; }
        public string waka_bez { get; set; }
        public string waka_modell { get; set; }
        public string waka_wgru_eas { get; set; }
        public string waka_wgru_fedas { get; set; }
        public string waka_eas_farbe { get; set; }
        public string waka_farbe { get; set; }
        public string waka_farb_bez { get; set; }
        public string waka_material { get; set; }
        public string waka_material_bez { get; set; }
        public string waka_gg { get; set; }
        public string waka_gg_fedas { get; set; }
        public string waka_marke { get; set; }
        public string waka_saison_info { get; set; }
        public string waka_saison_parameter { get; set; }
        public string waka_saison_name { get; set; }
        public short? waka_saison_jahr { get; set; }
        public string waka_land { get; set; }
        public string waka_bildname { get; set; }
        /// <summary>
        /// These nullable decimals use null for "no value given", which is distinct from zero;
        /// arithmetic on them must handle null first.
        /// </summary>
        public decimal? waka_mindestbestellmenge { get; set; }
        public bool waka_bestelleinheit { get; set; }
        public decimal? waka_vpe1 { get; set; }
        public decimal? waka_vpe2 { get; set; }
        public decimal? waka_vpe3 { get; set; }
        public decimal? waka_vpe4 { get; set; }
        public decimal? waka_vpe5 { get; set; }
        public bool waka_nachlieferung { get; set; }
        /// <summary>
        /// Both ends of each delivery and order window are nullable, so code reading them must
        /// treat null as "not set" rather than as a date.
        /// </summary>
        public DateTime? waka_lieferbar_von { get; set; }
        public DateTime? waka_lieferbar_bis { get; set; }
        public DateTime? waka_bestellbar_von { get; set; }
        public DateTime? waka_bestellbar_bis { get; set; }
        /// <summary>
        /// waka_vpe6 is declared apart from waka_vpe1 to waka_vpe5, so code that handles all
        /// packaging units must include it separately.
        /// </summary>
        public decimal? waka_vpe6 { get; set; }
        public string waka_ausfuehrung { get; set; }
        public bool waka_ek_set { get; set; }
        public bool waka_nos_faehig { get; set; }
        public DateTime? waka_editdat { get; set; }
        public bool waka_displayartikel { get; set; }
        /// <summary>
        /// Named after Wkat fields rather than with the waka_ prefix, like WkatErsteller on Wart.
        /// </summary>
        public string WkatGlnLieferant { get; set; }
        public string WkatErsteller { get; set; }

        public ElementStatus Status { get; set; }
    }
}
