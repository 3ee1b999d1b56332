/*
 * Waka check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WakaPruefung : Pruefung<Waka>
    {
    }
}
