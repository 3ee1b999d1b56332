/*
 * Data object for one Wagr row keyed by Wart and Wagr key, carrying the EAN, the cleaned EAN, the
 * size and the FEDAS size; SollGeloeschtWerden is its only property without the wagr_ prefix.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WagrMapper.
    /// </summary>
    public class Wagr : IAbbildung
    {
        public int wagr_key_wart { get; set; }
        public int wagr_key_wagr { get; set; }
        public string wagr_ean { get; set; }
        public string wagr_ean_bereinigt { get; set; }
        /// <summary>
        /// Nullable, so a row can exist with no position reference at all.
        /// </summary>
        public int? wagr_pos_ref { get; set; }
        public string wagr_groesse { get; set; }
        public string wagr_groesse_fedas { get; set; }
        public bool SollGeloeschtWerden { get; set; }

        public ElementStatus Status { get; set; }
    }
}
