/*
 * Wagr check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WagrPruefung : Pruefung<Wagr>
    {
    }
}
