/*
 * One catalogue position, the element type of Pricat.Positionen. Its values range from identifiers
 * and several prip_wgru_ codes over order, delivery and season data to prices, package units and
 * dimensions. prip_mandant, prip_key_prik and prip_key_prip recur under the same suffixes in Prim
 * and Prdp.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PripMapper.
    /// </summary>
    public class Prip : IAbbildung
    {
        public byte prip_mandant { get; set; }
        public int prip_key_prik { get; set; }
        public int prip_key_prip { get; set; }
        public string prip_ean { get; set; }
        public string prip_gln_hersteller { get; set; }
        public string prip_herst_artnr { get; set; }
        public string prip_qs_id { get; set; }
        public string prip_wgru_eas { get; set; }
        public string prip_wgru_fedas { get; set; }
        public string prip_wgru_dtb { get; set; }
        public string prip_wgru_ble { get; set; }
        public string prip_wgru_text { get; set; }
        public string prip_fedas_groesse { get; set; }
        public string prip_fedas_gg { get; set; }
        public string prip_lief_artnr { get; set; }
        public string prip_lief_groesse { get; set; }
        public string prip_eas_farbe { get; set; }
        public string prip_lief_farbe { get; set; }
        public string prip_lief_farbe_bez { get; set; }
        public string prip_material_id { get; set; }
        public string prip_lief_gg { get; set; }
        public string prip_lief_material { get; set; }
        public string prip_artikelname { get; set; }
        public string prip_beschreibung { get; set; }
        public string prip_marke { get; set; }
        public string prip_bildname { get; set; }
        /// <summary>
        /// prip_mindestbestellmenge and prip_vpe1 to prip_vpe5 are non-nullable decimals, so an
        /// unset value reads 0, not missing.
        /// </summary>
        public decimal prip_mindestbestellmenge { get; set; }
        /// <summary>
        /// prip_bestelleinheit, prip_nos_aktiv and the later bool flags have no unknown state and
        /// read false when unset.
        /// </summary>
        public bool prip_bestelleinheit { get; set; }
        public bool prip_nos_aktiv { get; set; }
        public decimal prip_vpe1 { get; set; }
        public decimal prip_vpe2 { get; set; }
        public decimal prip_vpe3 { get; set; }
        public decimal prip_vpe4 { get; set; }
        public decimal prip_vpe5 { get; set; }
        public string prip_ursprungsland { get; set; }
        public bool prip_nachlieferung { get; set; }
        /// <summary>
        /// The lieferbar and bestellbar bounds are nullable, so either end of a period can be null.
        /// prip_anlagedatum and prip_editdat further down are not nullable.
        /// </summary>
        public DateTime? prip_lieferbar_von { get; set; }
        public DateTime? prip_lieferbar_bis { get; set; }
        public DateTime? prip_bestellbar_von { get; set; }
        public DateTime? prip_bestellbar_bis { get; set; }
        public string prip_saison_info { get; set; }
        public string prip_saison_parameter { get; set; }
        public string prip_saison_name { get; set; }
        /// <summary>
        /// The year is a nullable short, so it can be absent, while prip_saison_parameter is kept
        /// as a string here.
        /// </summary>
        public short? prip_saison_jahr { get; set; }
        public string prip_eveinheit { get; set; }
        public bool prip_fakturiereinheit { get; set; }
        public bool prip_displayartikel { get; set; }
        public string prip_ek_waer { get; set; }
        /// <summary>
        /// prip_ek_brutto, prip_vk_soll and prip_mwst_proz are nullable, so a missing amount stays
        /// null instead of 0. Each price has its own currency string just before it.
        /// </summary>
        public decimal? prip_ek_brutto { get; set; }
        public string prip_vk_waer { get; set; }
        public decimal? prip_vk_soll { get; set; }
        public decimal? prip_mwst_proz { get; set; }
        public string prip_aktion { get; set; }
        public DateTime prip_anlagedatum { get; set; }
        public short prip_editor { get; set; }
        public DateTime prip_editdat { get; set; }
        public string prip_lief_weite { get; set; }
        public string prip_selviro_artnr { get; set; }
        public string prip_wgru_selviro { get; set; }
        public string prip_wgru_selviro_bez { get; set; }
        public string prip_sortimentskennzeichen { get; set; }
        public string prip_konditionsgruppe { get; set; }
        public decimal? prip_laenge { get; set; }
        public decimal? prip_breite { get; set; }
        public decimal? prip_hoehe { get; set; }
        public decimal? prip_nettogewicht { get; set; }
        /// <summary>
        /// prip_sortiert is a nullable byte. prip_status is a signed sbyte and so can hold negative
        /// values, unlike the byte status fields of Prik and Prok.
        /// </summary>
        public byte? prip_sortiert { get; set; }
        public string prip_vertriebsstatus { get; set; }
        public sbyte prip_status { get; set; }

        /// <summary>Nicht gespeichert: die Position ist Komponente eines Displays des Katalogs.</summary>
        public bool prip_displaykomponente { get; set; }
        /// <summary>Nicht gespeichert: die Herstellerartikelnummern der Displays, zu denen die Komponente gehört.</summary>
        public string prip_herstartnr_displayartikel { get; set; }

        public ElementStatus Status { get; set; }
    }
}
