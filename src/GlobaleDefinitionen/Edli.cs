using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von EdliMapper.
    /// </summary>
    public class Edli : IAbbildung
    {
        public string edli_dateiname { get; set; }
        public DateTime edli_dateidatum { get; set; }
        public bool edli_IstSabu { get; set; }
        public byte edli_status { get; set; }

        public ElementStatus Status { get; set; }
    }
}
