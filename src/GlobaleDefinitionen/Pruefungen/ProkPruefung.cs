/*
 * Prok check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class ProkPruefung : Pruefung<Prok>
    {
    }
}
