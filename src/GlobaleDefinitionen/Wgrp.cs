using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WgrpMapper.
    /// </summary>
    public class Wgrp : IAbbildung
    {
        public int wgrp_nr { get; set; }
        public string wgrp_gln { get; set; }
        public string wgrp_bez { get; set; }
        public string wgrp_exakte_eigenschaften { get; set; }

        public ElementStatus Status { get; set; }
    }
}
