/*
 * Data object for one Warm row per warm_key_wart, holding eight string attributes from warm_absatz
 * to warm_sohle, with no key of its own beyond warm_key_wart.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WarmMapper.
    /// </summary>
    public class Warm : IAbbildung
    {
        public int warm_key_wart { get; set; }
        public string warm_absatz { get; set; }
        public string warm_branche { get; set; }
        public string warm_erlebnis { get; set; }
        public string warm_form { get; set; }
        public string warm_futter { get; set; }
        public string warm_lagerplatz { get; set; }
        public string warm_memo { get; set; }
        public string warm_sohle { get; set; }

        public ElementStatus Status { get; set; }
    }
}
