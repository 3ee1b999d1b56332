/*
 * Holds one record as auto-properties for both ZastMapper and ZastAktualisiererMapper; most
 * values, even the order and delivery periods, are kept as strings. Status comes from IAbbildung.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von ZastAktualisiererMapper, ZastMapper.
    /// </summary>
    public class Zast : IAbbildung
    {
        public int zast_key_wkat { get; set; }
        public int zast_key_waka { get; set; }
        public int zast_key_wart { get; set; }
        public int zast_key_zast { get; set; }
        public string zast_bild_name { get; set; }
        public string zast_modell { get; set; }
        public string zast_lief_bestellnr { get; set; }
        /// <summary>
        /// Each bestellnr is paired with a _bereinigt twin; the class stores both independently and
        /// does no cleaning itself.
        /// </summary>
        public string zast_lief_bestellnr_bereinigt { get; set; }
        public string zast_lief_ausfuehrung { get; set; }
        public string zast_herst_bestellnr { get; set; }
        public string zast_herst_bestellnr_bereinigt { get; set; }
        public string zast_herst_ausfuehrung { get; set; }
        public string zast_lief_gln { get; set; }
        public string zast_lief_kurzbez { get; set; }
        public string zast_herst_gln { get; set; }
        public string zast_herst_kurzbez { get; set; }
        public string zast_eigenschaften { get; set; }
        public string zast_katalognr { get; set; }
        public string zast_katalogbez { get; set; }
        public string zast_katalogsaison { get; set; }
        public string zast_eas { get; set; }
        public string zast_fedas { get; set; }
        /// <summary>
        /// These four periods are strings; the *_date properties below hold DateTime? versions, and
        /// setting one form never changes the other.
        /// </summary>
        public string zast_bestellbar_von { get; set; }
        public string zast_bestellbar_bis { get; set; }
        public string zast_lieferbar_von { get; set; }
        public string zast_lieferbar_bis { get; set; }
        public string zast_lieferterminperiode { get; set; }
        /// <summary>
        /// Prices and the two short? values are nullable, so a missing value stays null instead of
        /// becoming 0.
        /// </summary>
        public decimal? zast_ek_brutto { get; set; }
        public decimal? zast_vk_soll { get; set; }
        public short? zast_preisspruenge { get; set; }
        public string zast_mbm { get; set; }
        public string zast_vpe { get; set; }
        public short? zast_sortiment { get; set; }
        public string zast_ean { get; set; }
        public string zast_ek_set_nr { get; set; }
        public string zast_land { get; set; }
        /// <summary>
        /// zast_wkat_editdat and zast_editdat are two separate nullable stamps; nothing in this
        /// class ties them together.
        /// </summary>
        public DateTime? zast_wkat_editdat { get; set; }
        public DateTime? zast_verfuegbar_bis { get; set; }
        /// <summary>
        /// Plain bools default to false when a mapper leaves them unset.
        /// </summary>
        public bool zast_manueller_artikel { get; set; }
        public DateTime? zast_editdat { get; set; }
        public bool zast_IstSabu { get; set; }
        public string zast_Marke { get; set; }
        public string zast_selviro_artnr { get; set; }
        /// <summary>
        /// DateTime? counterparts of the string periods above, filled independently of them; each
        /// is null when not set.
        /// </summary>
        public DateTime? zast_bestellbar_von_date { get; set; }
        public DateTime? zast_bestellbar_bis_date { get; set; }
        public DateTime? zast_lieferbar_von_date { get; set; }
        public DateTime? zast_lieferbar_bis_date { get; set; }

        public ElementStatus Status { get; set; }
    }
}
