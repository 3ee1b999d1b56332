using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WgzkMapper.
    /// </summary>
    public class Wgzk : IAbbildung
    {
        public int wgzk_nr { get; set; }
        public string wgzk_wknd_iln { get; set; }
        public string wgzk_wgrp_gln { get; set; }

        public ElementStatus Status { get; set; }
    }
}
