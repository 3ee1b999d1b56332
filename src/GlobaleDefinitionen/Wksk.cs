/*
 * Holds one record as auto-properties for WkskMapper; WsSortiment pairs one of these, as
 * Sortiment, with a list of Wksp positions.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkskMapper.
    /// </summary>
    public class Wksk : IAbbildung
    {
        public int wksk_key_wkat { get; set; }
        public int wksk_key_wart { get; set; }
        public int wksk_key_waka { get; set; }
        public int wksk_key_wksk { get; set; }
        public string wksk_ean { get; set; }
        public string wksk_ean_bereinigt { get; set; }
        /// <summary>
        /// A short, so no value above 32767 can be held.
        /// </summary>
        public short wksk_mindestbestellmenge { get; set; }
        public short wksk_gesamtmenge { get; set; }
        public bool wksk_keine_nachlieferung_bei_teillieferung { get; set; }
        public DateTime? wksk_bestellbar_von { get; set; }
        public DateTime? wksk_bestellbar_bis { get; set; }
        public decimal wksk_ek_brutto_gesamt { get; set; }
        public string wksk_ek_waer { get; set; }
        /// <summary>
        /// Unlike the other dates this one is not nullable, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime wksk_anlagedatum { get; set; }
        public DateTime? wksk_lieferbar_von { get; set; }
        public DateTime? wksk_lieferbar_bis { get; set; }

        public ElementStatus Status { get; set; }
    }
}
