namespace ElvoNex.Backend.Kontextverwaltung
{
    /// <summary>
    /// Kennzeichnet die Parameter einer Buchung über eine gespeicherte Prozedur.
    /// </summary>
    public interface IBuchungsparameter
    {
    }
}
