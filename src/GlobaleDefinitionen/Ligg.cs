/*
 * Holds one record as plain settable properties with no logic. Through Status it implements
 * IAbbildung, so code typed on IAbbildung, such as Pruefung<Ligg>, can handle it. The ligg_ values
 * are plain data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von LiggMapper.
    /// </summary>
    public class Ligg : IAbbildung
    {
        public int ligg_key_ligg { get; set; }
        public byte ligg_mandant { get; set; }
        public string ligg_gg { get; set; }
        public string ligg_gln { get; set; }
        public byte ligg_prio { get; set; }
        public string ligg_eas { get; set; }
        public string ligg_fedas { get; set; }
        public string ligg_dtb { get; set; }
        public decimal ligg_lief_lief { get; set; }
        public string ligg_bte { get; set; }
        public short ligg_editor { get; set; }
        public DateTime ligg_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
