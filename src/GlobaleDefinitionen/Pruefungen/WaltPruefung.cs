/*
 * Walt check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WaltPruefung : Pruefung<Walt>
    {
    }
}
