/*
 * Extends IBuchungsparameter with the identifiers a shop window update works on: manufacturer GLN,
 * article number, variant, model, colour and EAN. All of them are settable strings.
 */
using ElvoNex.Backend.Datenzugriff;
using ElvoNex.Backend.Kontextverwaltung;

namespace ElvoNex.Datenzugriff.WebService
{
    public interface IBuchungsparameterSchaufensterAktualisierer : IBuchungsparameter
    {
        string HerstellerGln { get; set; }
        string Artikelnr { get; set; }
        string Ausfuehrung { get; set; }
        string Modell { get; set; }
        string Farbe { get; set; }
        string Ean { get; set; }
    }
}
