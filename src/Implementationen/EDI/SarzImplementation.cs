using ElvoNex.GlobaleDefinitionen.Edi.Interfaces;

namespace Implementationen.EDI
{
    /// <summary>
    /// Implementierung von <see cref="ISarzService"/>; der Vertrag hat bisher keine Operation.
    /// </summary>
    public class SarzImplementation : ISarzService
    {
    }
}
