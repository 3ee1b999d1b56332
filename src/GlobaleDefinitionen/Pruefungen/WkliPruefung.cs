/*
 * Wkli check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkliPruefung : Pruefung<Wkli>
    {
    }
}
