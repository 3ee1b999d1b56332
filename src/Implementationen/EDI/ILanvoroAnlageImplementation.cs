using GlobaleDefinitionen;

namespace Implementationen.EDI
{
    /// <summary>
    /// Legt Benutzer auf der Lanvoro-Plattform an.
    /// </summary>
    public interface ILanvoroAnlageImplementation
    {
        /// <summary>Text des letzten Laufs; nicht leer heißt Fehler.</summary>
        string Logeintrag { get; }

        void LegeBenutzerAn(ServerParameter parameter);
    }
}
