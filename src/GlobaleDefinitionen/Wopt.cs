using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WoptMapper.
    /// </summary>
    public class Wopt : IAbbildung
    {
        public int wopt_option { get; set; }
        public string wopt_bezeichnung { get; set; }
        public string wopt_typ { get; set; }
        public string wopt_wert { get; set; }

        public ElementStatus Status { get; set; }
    }
}
