/*
 * Wknd check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkndPruefung : Pruefung<Wknd>
    {
    }
}
