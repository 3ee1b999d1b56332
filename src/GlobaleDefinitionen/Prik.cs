/*
 * Head record of a catalogue, held as Pricat.Kopf. It carries sender, recipient, message and
 * document identifiers, validity and availability periods, status bytes and flags. prik_mandant
 * and prik_key_prik have namesakes of the same type in Prip, Prim and Prdp, and Prok holds a
 * nullable prok_key_prik.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrikMapper.
    /// </summary>
    public class Prik : IAbbildung
    {
        public byte prik_mandant { get; set; }
        public int prik_key_prik { get; set; }
        public string prik_format { get; set; }
        public string prik_dateiname { get; set; }
        public string prik_ersteller { get; set; }
        public string prik_empfaenger { get; set; }
        public DateTime prik_erstelldatum { get; set; }
        public string prik_nachrichtentyp { get; set; }
        public string prik_nachrichtenid { get; set; }
        public string prik_nachrichtencode { get; set; }
        public string prik_version { get; set; }
        public string prik_dokumentencode { get; set; }
        public string prik_dokumentenname { get; set; }
        public string prik_dokumentennummer { get; set; }
        /// <summary>
        /// The four period bounds are nullable, so a missing bound can stay null.
        /// prik_erstelldatum, prik_anlagedatum and prik_editdat are plain DateTime and read
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime? prik_gueltig_von { get; set; }
        public DateTime? prik_gueltig_bis { get; set; }
        public DateTime? prik_verfuegbar_von { get; set; }
        public DateTime? prik_verfuegbar_bis { get; set; }
        public string prik_bemerkung { get; set; }
        public string prik_kataloginfo { get; set; }
        public string prik_katalognr { get; set; }
        public string prik_gln_lieferant { get; set; }
        public string prik_gln_kunde { get; set; }
        public string prik_gln_hersteller { get; set; }
        public string prik_partnerliste { get; set; }
        public string prik_verkaufsland { get; set; }
        public DateTime prik_anlagedatum { get; set; }
        public short prik_editor { get; set; }
        public DateTime prik_editdat { get; set; }
        /// <summary>
        /// prik_status and prik_status_verarbeitung are two separate bytes, kept apart from each
        /// other and from the ElementStatus in Status.
        /// </summary>
        public byte prik_status { get; set; }
        public byte prik_status_verarbeitung { get; set; }
        public bool prik_manuelle_artikel { get; set; }
        public bool prik_model_bez_getauscht { get; set; }
        public bool prik_IstSabu { get; set; }
        public string prik_gln_verband { get; set; }
        public int? prik_key_kund { get; set; }
        public int? prik_key_import { get; set; }
        public int? prik_ecc_catid { get; set; }
        public string prik_kataloggruppe { get; set; }

        public ElementStatus Status { get; set; }
    }
}
