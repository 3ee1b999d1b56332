/*
 * Data object for one Wesa row holding supplier GLN, catalogue number, article number, EK set and
 * type, all as strings, with no numeric key.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WesaMapper.
    /// </summary>
    public class Wesa : IAbbildung
    {
        public string wesa_gln_lieferant { get; set; }
        public string wesa_katalognr { get; set; }
        public string wesa_artikelnr { get; set; }
        public string wesa_ekset { get; set; }
        public string wesa_typ { get; set; }

        public ElementStatus Status { get; set; }
    }
}
