/*
 * Wesa check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WesaPruefung : Pruefung<Wesa>
    {
    }
}
