/*
 * Result of the showcase update, carrying only a booking error object.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.WebService
{
    public class BuchungsergebnisSchaufensterAktualisierer:IBuchungsergebnis
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
