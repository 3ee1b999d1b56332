using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WberMapper.
    /// </summary>
    public class Wber : IAbbildung
    {
        public int wber_key_wkat { get; set; }
        public string wber_wknd_nr { get; set; }
        public int wber_ecc_catid { get; set; }

        public ElementStatus Status { get; set; }
    }
}
