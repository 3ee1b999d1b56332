/*
 * One assortment position, listed in PricatSortPosition.Positionen and keyed by prsk, prss and its
 * own prsp key. PricatSortPosition.Gesamtmenge adds up prsp_menge and casts the int sum to short:
 * quantities 3 and 5 give 8.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrspMapper.
    /// </summary>
    public class Prsp : IAbbildung
    {
        public byte prsp_mandant { get; set; }
        public int prsp_key_prsk { get; set; }
        public int prsp_key_prss { get; set; }
        public int prsp_key_prsp { get; set; }
        public string prsp_ean_position { get; set; }
        public int prsp_menge { get; set; }
        public decimal prsp_ek_brutto { get; set; }
        public string prsp_ek_waer { get; set; }
        public DateTime prsp_anlagedatum { get; set; }
        public short prsp_editor { get; set; }
        public DateTime prsp_editdat { get; set; }
        public string prsp_aktion { get; set; }

        public ElementStatus Status { get; set; }
    }
}
