using GlobaleDefinitionen;

namespace Implementationen.EDI
{
    /// <summary>
    /// Benutzeranlage auf der Lanvoro-Plattform. Welche Benutzer angelegt werden, woher sie kommen
    /// und wie die Plattform angesprochen wird, zeigt der Code nicht; die Anlage meldet das als
    /// Fehlertext, statt etwas zu erfinden.
    /// </summary>
    public class LanvoroAnlageImplementation : ILanvoroAnlageImplementation
    {
        public string Logeintrag { get; private set; }

        public void LegeBenutzerAn(ServerParameter parameter)
        {
            Logeintrag = "Lanvoro-Benutzeranlage nicht möglich: Quelle der Benutzer und Schnittstelle der Plattform sind nicht festgelegt.";
        }
    }
}
