/*
 * Article record with its own int key sart_key_sart. sart_key_wart is a nullable int, so a record
 * can have no value there. Both dates are non-nullable DateTime.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von SartMapper.
    /// </summary>
    public class Sart : IAbbildung
    {
        public int sart_key_sart { get; set; }
        public int? sart_key_wart { get; set; }
        public string sart_gln_lieferant { get; set; }
        public string sart_artnr { get; set; }
        public string sart_ausfuehrung { get; set; }
        public string sart_modell { get; set; }
        public string sart_farbe { get; set; }
        public string sart_ean { get; set; }
        public DateTime sart_editdat { get; set; }
        public DateTime sart_anlagedatum { get; set; }

        public ElementStatus Status { get; set; }
    }
}
