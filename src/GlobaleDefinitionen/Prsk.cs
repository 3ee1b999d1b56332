/*
 * Head record of a catalogue's assortments, held as PricatSort.Kopf. It repeats the head fields of
 * Prik and Prok under the prsk_ prefix and ends with prsk_mwst_proz instead of status fields.
 * prsk_key_prsk and the mandant recur in Prss and Prsp as prss_key_prsk and prsp_key_prsk.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrskMapper.
    /// </summary>
    public class Prsk : IAbbildung
    {
        public byte prsk_mandant { get; set; }
        public int prsk_key_prsk { get; set; }
        public string prsk_format { get; set; }
        public string prsk_dateiname { get; set; }
        public string prsk_ersteller { get; set; }
        public string prsk_empfaenger { get; set; }
        public DateTime prsk_erstelldatum { get; set; }
        public string prsk_nachrichtentyp { get; set; }
        public string prsk_nachrichtenid { get; set; }
        public string prsk_nachrichtencode { get; set; }
        public string prsk_version { get; set; }
        public string prsk_dokumentencode { get; set; }
        public string prsk_dokumentenname { get; set; }
        public string prsk_dokumentennummer { get; set; }
        /// <summary>
        /// The period bounds are nullable. prsk_erstelldatum, prsk_anlagedatum and prsk_editdat are
        /// not, and default to DateTime.MinValue.
        /// </summary>
        public DateTime? prsk_gueltig_von { get; set; }
        public DateTime? prsk_gueltig_bis { get; set; }
        public DateTime? prsk_verfuegbar_von { get; set; }
        public DateTime? prsk_verfuegbar_bis { get; set; }
        public string prsk_bemerkung { get; set; }
        public string prsk_kataloginfo { get; set; }
        public string prsk_katalognr { get; set; }
        public string prsk_gln_lieferant { get; set; }
        public string prsk_gln_kunde { get; set; }
        public string prsk_gln_hersteller { get; set; }
        public string prsk_partnerliste { get; set; }
        public string prsk_verkaufsland { get; set; }
        public DateTime prsk_anlagedatum { get; set; }
        public short prsk_editor { get; set; }
        public DateTime prsk_editdat { get; set; }
        /// <summary>
        /// Nullable, so an unset percentage stays null rather than 0.
        /// </summary>
        public decimal? prsk_mwst_proz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
