/*
 * Data object for one Walt row under a Wart key, holding a country and texts for description,
 * product group, colour and material.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WaltMapper.
    /// </summary>
    public class Walt : IAbbildung
    {
        public int walt_key_wart { get; set; }
        public int walt_key_walt { get; set; }
        public string walt_land { get; set; }
        public string walt_bez { get; set; }
        public string walt_wgru_text { get; set; }
        public string walt_farbe_bez { get; set; }
        public string walt_material_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
