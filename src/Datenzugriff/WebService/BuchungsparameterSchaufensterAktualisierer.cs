/*
 * Plain holder of six strings for the showcase-update interface.
 * AusfuehrerSchaufensterAktualisierer binds each property to one stored-procedure parameter,
 * passing Modell and Farbe through KuerzeAuf first.
 */
namespace ElvoNex.Datenzugriff.WebService
{
    public class BuchungsparameterSchaufensterAktualisierer : IBuchungsparameterSchaufensterAktualisierer
    {
        #region Implementation of IBuchungsparameterSchaufensterAktualisierer

        public string HerstellerGln { get; set; }
        public string Artikelnr { get; set; }
        public string Ausfuehrung { get; set; }
        public string Modell { get; set; }
        public string Farbe { get; set; }
        public string Ean { get; set; }
        #endregion
    }
}
