/*
 * Wlie check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WliePruefung : Pruefung<Wlie>
    {
    }
}
