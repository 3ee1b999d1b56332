using System.Collections.Generic;

namespace ElvoNex.GlobaleDefinitionen.WebService.Schaufenster
{
    /// <summary>
    /// Ein Artikel aus der Antwort der Schaufenster-Plattform mit allen seinen EANs.
    /// </summary>
    public class SchaufensterArtikeldaten
    {
        public string Gln { get; set; }
        public string Artikelnummer { get; set; }
        public string Ausfuehrung { get; set; }
        public string Modell { get; set; }
        public string Farbe { get; set; }
        public List<string> EanListe { get; set; }
    }
}
