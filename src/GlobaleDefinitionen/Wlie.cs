/*
 * Holds one record as auto-properties for WlieMapper: mostly strings, a few flags, two timestamps
 * and an int key. Status comes from IAbbildung.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WlieMapper.
    /// </summary>
    public class Wlie : IAbbildung
    {
        public int wlie_key_wlie { get; set; }
        public string wlie_gln { get; set; }
        public string wlie_kurz { get; set; }
        /// <summary>
        /// Unlike wlie_kurz and wlie_gln this is an int, so it reads 0 when not set.
        /// </summary>
        public int wlie_org_liefnr { get; set; }
        public string wlie_name1 { get; set; }
        public string wlie_name2 { get; set; }
        public string wlie_strasse { get; set; }
        public string wlie_hausnr { get; set; }
        public string wlie_land { get; set; }
        public string wlie_sprache { get; set; }
        public string wlie_waehrung { get; set; }
        public string wlie_plz { get; set; }
        public string wlie_ort { get; set; }
        public string wlie_ustid { get; set; }
        public string wlie_telefon { get; set; }
        public string wlie_fax { get; set; }
        public string wlie_web { get; set; }
        public string wlie_marken { get; set; }
        public string wlie_schuh { get; set; }
        public string wlie_sport { get; set; }
        public string wlie_leder { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable, so a record that never set them reads
        /// DateTime.MinValue; an unset value can't be told apart by null.
        /// </summary>
        public DateTime wlie_letzte_aenderung { get; set; }
        public DateTime wlie_editdat { get; set; }
        public bool wlie_ecc { get; set; }
        public bool wlie_ModelBez_tauschen { get; set; }
        public bool wlie_EU_Lieferant { get; set; }
        public bool wlie_abruf_ueber_ecc { get; set; }
        public string wlie_ecc_token { get; set; }
        /// <summary>
        /// The only property with the ekat_ prefix instead of wlie_; it is an int and starts at 0
        /// when not set.
        /// </summary>
        public int ekat_changeid { get; set; }

        public ElementStatus Status { get; set; }
    }
}
