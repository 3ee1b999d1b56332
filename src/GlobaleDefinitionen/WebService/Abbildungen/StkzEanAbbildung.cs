using System;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.WebService.Abbildungen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von StkzEanMapper.
    /// </summary>
    public class StkzEanAbbildung : IAbbildung
    {
        public string Stkz { get; set; }
        public string Ean { get; set; }

        public ElementStatus Status { get; set; }
    }
}
