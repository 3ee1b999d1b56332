/*
 * Wkpr check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkprPruefung : Pruefung<Wkpr>
    {
    }
}
