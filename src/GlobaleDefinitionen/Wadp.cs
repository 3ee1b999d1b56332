using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WadpMapper.
    /// </summary>
    public class Wadp : IAbbildung
    {
        public int wadp_key_wkat { get; set; }
        public int wadp_key_waka { get; set; }
        public string wadp_ean_komponente { get; set; }

        public ElementStatus Status { get; set; }
    }
}
