using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrdpMapper.
    /// </summary>
    public class Prdp : IAbbildung
    {
        public byte prdp_mandant { get; set; }
        public int prdp_key_prik { get; set; }
        public int prdp_key_prip { get; set; }
        public string prdp_ean_komponente { get; set; }

        public ElementStatus Status { get; set; }
    }
}
