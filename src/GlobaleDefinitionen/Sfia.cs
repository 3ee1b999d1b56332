using System;
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von SfiaMapper.
    /// </summary>
    public class Sfia : IAbbildung
    {
        public List<string> Eans { get; set; }
        public int Key { get; set; }

        public ElementStatus Status { get; set; }
    }
}
