using ElvoNex.GlobaleDefinitionen.Edi.Interfaces;

namespace Implementationen.EDI
{
    /// <summary>
    /// Implementierung von <see cref="ISarzZuordnungsService"/>; der Vertrag hat bisher keine Operation.
    /// </summary>
    public class SarzZuordnungsImplementation : ISarzZuordnungsService
    {
    }
}
