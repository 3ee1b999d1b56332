/*
 * Wksp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkspPruefung : Pruefung<Wksp>
    {
    }
}
