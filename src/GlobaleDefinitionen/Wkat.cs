/*
 * Data object for one Wkat catalogue row keyed by wkat_key_wkat. It holds message header data,
 * validity and availability windows, partner list, origin and sales country, and optional links to
 * customer, ekat and ECC.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkatMapper.
    /// </summary>
    public class Wkat : IAbbildung
    {
        public int wkat_key_wkat { get; set; }
        public string wkat_ursprungsland { get; set; }
        public string wkat_katalognr { get; set; }
        public string wkat_katalogbez { get; set; }
        public string wkat_gln { get; set; }
        public string wkat_format { get; set; }
        public string wkat_dateiname { get; set; }
        public string wkat_ersteller { get; set; }
        public string wkat_empfaenger { get; set; }
        public DateTime? wkat_erstelldatum { get; set; }
        public string wkat_nachrichtentyp { get; set; }
        public string wkat_nachrichtenid { get; set; }
        public string wkat_nachrichtencode { get; set; }
        public string wkat_version { get; set; }
        public string wkat_dokumentencode { get; set; }
        public string wkat_dokumentenname { get; set; }
        public string wkat_dokumentennummer { get; set; }
        /// <summary>
        /// Validity and availability each have nullable from and to dates; null means no date was
        /// given, so comparisons must handle it.
        /// </summary>
        public DateTime? wkat_gueltig_von { get; set; }
        public DateTime? wkat_gueltig_bis { get; set; }
        public DateTime? wkat_verfuegbar_von { get; set; }
        public DateTime? wkat_verfuegbar_bis { get; set; }
        public string wkat_bemerkung { get; set; }
        public string wkat_partnerliste { get; set; }
        public string wkat_verkaufsland { get; set; }
        /// <summary>
        /// The only non-nullable date in this class, so it always holds a DateTime, which is
        /// DateTime.MinValue if never set.
        /// </summary>
        public DateTime wkat_anlagedatum { get; set; }
        public DateTime? wkat_editdat { get; set; }
        public short wkat_herkunft { get; set; }
        public bool wkat_IstSabu { get; set; }
        public string wkat_gln_verband { get; set; }
        /// <summary>
        /// These links are nullable ints, so a catalogue can exist without a customer, an ekat key
        /// or an ECC catalogue id.
        /// </summary>
        public int? wkat_key_kund { get; set; }
        public int? wkat_key_ekat { get; set; }
        public int? wkat_ecc_catid { get; set; }
        public string wkat_kataloggruppe { get; set; }

        public ElementStatus Status { get; set; }
    }
}
