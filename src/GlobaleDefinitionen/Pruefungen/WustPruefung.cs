/*
 * Wust check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WustPruefung : Pruefung<Wust>
    {
    }
}
