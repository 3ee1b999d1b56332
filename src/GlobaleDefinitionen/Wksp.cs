/*
 * Holds one record as auto-properties for WkspMapper; WsSortiment keeps these in its Positionen
 * list beside a single Wksk.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkspMapper.
    /// </summary>
    public class Wksp : IAbbildung
    {
        public int wksp_key_wkat { get; set; }
        public int wksp_key_wart { get; set; }
        public int wksp_key_waka { get; set; }
        /// <summary>
        /// Shares its name with Wksk's wksk_key_wksk; the class itself does not check that the two
        /// match.
        /// </summary>
        public int wksp_key_wksk { get; set; }
        public int wksp_key_wksp { get; set; }
        public string wksp_ean { get; set; }
        public int wksp_menge { get; set; }
        public decimal wksp_ek_brutto { get; set; }
        public string wksp_ek_waer { get; set; }
        public DateTime wksp_anlagedatum { get; set; }

        public ElementStatus Status { get; set; }
    }
}
