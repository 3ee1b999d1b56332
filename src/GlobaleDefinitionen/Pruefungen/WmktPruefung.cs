/*
 * Wmkt check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WmktPruefung : Pruefung<Wmkt>
    {
    }
}
