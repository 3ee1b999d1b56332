using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Ergebnis einer Buchung über eine gespeicherte Prozedur.
    /// </summary>
    public interface IBuchungsergebnis
    {
        FehlerObjekt Buchungsfehler { get; set; }
    }
}
