/*
 * Data object for one Waob row holding three texts per waob_selviro_artnr; waob_editdat is not
 * nullable, so an unset value reads as DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WaobMapper.
    /// </summary>
    public class Waob : IAbbildung
    {
        public string waob_selviro_artnr { get; set; }
        public string waob_grunddatentext { get; set; }
        public string waob_warnhinweise { get; set; }
        public string waob_text { get; set; }
        public DateTime waob_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
