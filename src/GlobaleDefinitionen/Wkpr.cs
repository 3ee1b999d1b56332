/*
 * Holds one record as flat auto-properties for WkprMapper; WsKatalogArtikelstamm keeps a
 * collection of these in Preise. Status comes from IAbbildung.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkprMapper.
    /// </summary>
    public class Wkpr : IAbbildung
    {
        public int wkpr_key_wart { get; set; }
        public int wkpr_key_wkat { get; set; }
        public int wkpr_key_waka { get; set; }
        public int wkpr_key_wkpr { get; set; }
        public string wkpr_ean { get; set; }
        public string wkpr_ean_bereinigt { get; set; }
        public string wkpr_ek_waer { get; set; }
        public decimal? wkpr_ek_brutto { get; set; }
        public string wkpr_vk_waer { get; set; }
        public decimal? wkpr_vk_soll { get; set; }
        public decimal? wkpr_mwst_proz { get; set; }
        public byte? wkpr_mwst_kz { get; set; }
        /// <summary>
        /// Only property without the wkpr_ prefix; it defaults to false, and nothing in this class
        /// sets it.
        /// </summary>
        public bool SollGeloeschtWerden { get; set; }

        public ElementStatus Status { get; set; }
    }
}
