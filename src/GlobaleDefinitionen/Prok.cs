/*
 * Head record shaped like Prik: it has the same fields up to the status byte under the prok_
 * prefix. These are followed by prok_funktion, three product group strings, two nullable keys and
 * prok_kataloggruppe. Unlike Prik it has no second status byte and no bool flags. Its
 * prok_key_prik is nullable, so a record can exist without a value there.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von ProkMapper.
    /// </summary>
    public class Prok : IAbbildung
    {
        public byte prok_mandant { get; set; }
        public int prok_key_prok { get; set; }
        public string prok_format { get; set; }
        public string prok_dateiname { get; set; }
        public string prok_ersteller { get; set; }
        public string prok_empfaenger { get; set; }
        public DateTime prok_erstelldatum { get; set; }
        public string prok_nachrichtentyp { get; set; }
        public string prok_nachrichtenid { get; set; }
        public string prok_nachrichtencode { get; set; }
        public string prok_version { get; set; }
        public string prok_dokumentencode { get; set; }
        public string prok_dokumentenname { get; set; }
        public string prok_dokumentennummer { get; set; }
        /// <summary>
        /// The validity and availability bounds are nullable. prok_erstelldatum, prok_anlagedatum
        /// and prok_editdat are not, and read DateTime.MinValue when unset.
        /// </summary>
        public DateTime? prok_gueltig_von { get; set; }
        public DateTime? prok_gueltig_bis { get; set; }
        public DateTime? prok_verfuegbar_von { get; set; }
        public DateTime? prok_verfuegbar_bis { get; set; }
        public string prok_bemerkung { get; set; }
        public string prok_kataloginfo { get; set; }
        public string prok_katalognr { get; set; }
        public string prok_gln_lieferant { get; set; }
        public string prok_gln_kunde { get; set; }
        public string prok_gln_hersteller { get; set; }
        public string prok_partnerliste { get; set; }
        public string prok_verkaufsland { get; set; }
        public DateTime prok_anlagedatum { get; set; }
        public short prok_editor { get; set; }
        public DateTime prok_editdat { get; set; }
        public byte prok_status { get; set; }
        public string prok_funktion { get; set; }
        public string prok_produktgruppe { get; set; }
        public string prok_produktgruppe_codiert { get; set; }
        public string prok_produktgruppe_text { get; set; }
        /// <summary>
        /// Both keys are nullable ints, so null means no value, where a plain int would force 0.
        /// </summary>
        public int? prok_key_prik { get; set; }
        public int? prok_key_kund { get; set; }
        public string prok_kataloggruppe { get; set; }

        public ElementStatus Status { get; set; }
    }
}
