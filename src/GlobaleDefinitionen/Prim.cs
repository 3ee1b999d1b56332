/*
 * Detail record for one catalogue position, held in Pricat.Details. Beside prim_mandant and the
 * int keys prim_key_prik and prim_key_prip, which match Prip's key names and types, every value is
 * a string.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von PrimMapper.
    /// </summary>
    public class Prim : IAbbildung
    {
        public byte prim_mandant { get; set; }
        public int prim_key_prik { get; set; }
        public int prim_key_prip { get; set; }
        public string prim_absatz { get; set; }
        public string prim_branche { get; set; }
        public string prim_erlebnis { get; set; }
        public string prim_form { get; set; }
        public string prim_futter { get; set; }
        public string prim_lagerplatz { get; set; }
        public string prim_memo { get; set; }
        public string prim_sohle { get; set; }

        public ElementStatus Status { get; set; }
    }
}
