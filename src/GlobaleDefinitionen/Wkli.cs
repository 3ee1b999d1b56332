using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkliMapper.
    /// </summary>
    public class Wkli : IAbbildung
    {
        public string wkli_kund_gln { get; set; }
        public string wkli_lief_gln { get; set; }
        public bool wkli_ecc { get; set; }

        public ElementStatus Status { get; set; }
    }
}
