/*
 * Warm check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WarmPruefung : Pruefung<Warm>
    {
    }
}
