using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WustMapper.
    /// </summary>
    public class Wust : IAbbildung
    {
        public short wust_kz { get; set; }
        public string wust_land { get; set; }
        public decimal wust_wert { get; set; }

        public ElementStatus Status { get; set; }
    }
}
