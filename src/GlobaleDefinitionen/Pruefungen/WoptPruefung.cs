/*
 * Wopt check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WoptPruefung : Pruefung<Wopt>
    {
    }
}
