/*
 * Wber check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WberPruefung : Pruefung<Wber>
    {
    }
}
