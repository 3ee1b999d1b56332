/*
 * One assortment of a catalogue, held as PricatSortPosition.Sortiment and keyed by prss_key_prsk
 * and prss_key_prss. prss_gesamtmenge is a stored short beside the computed
 * PricatSortPosition.Gesamtmenge, and nothing in this class updates one from the other.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrssMapper.
    /// </summary>
    public class Prss : IAbbildung
    {
        public byte prss_mandant { get; set; }
        public int prss_key_prsk { get; set; }
        public int prss_key_prss { get; set; }
        public string prss_ean_sortiment { get; set; }
        public short prss_mindestbestellmenge { get; set; }
        public short prss_gesamtmenge { get; set; }
        public bool prss_keine_nachlieferung_bei_teillieferung { get; set; }
        /// <summary>
        /// The order and delivery bounds are nullable. The quantities, prss_ek_brutto_gesamt and
        /// the create and edit dates are not.
        /// </summary>
        public DateTime? prss_bestellbar_von { get; set; }
        public DateTime? prss_bestellbar_bis { get; set; }
        public decimal prss_ek_brutto_gesamt { get; set; }
        public string prss_ek_waer { get; set; }
        public DateTime prss_anlagedatum { get; set; }
        public short prss_editor { get; set; }
        public DateTime prss_editdat { get; set; }
        public DateTime? prss_lieferbar_von { get; set; }
        public DateTime? prss_lieferbar_bis { get; set; }
        public string prss_aktion { get; set; }

        public ElementStatus Status { get; set; }
    }
}
