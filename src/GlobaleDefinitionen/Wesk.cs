/*
 * Data object for one Wesk row holding supplier GLN, branch GLN, member number, EK set and type,
 * all as strings, with no numeric key.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WeskMapper.
    /// </summary>
    public class Wesk : IAbbildung
    {
        public string wesk_gln_lieferant { get; set; }
        public string wesk_gln_filiale { get; set; }
        public string wesk_mitgliedsnr { get; set; }
        public string wesk_ekset { get; set; }
        public string wesk_typ { get; set; }

        public ElementStatus Status { get; set; }
    }
}
