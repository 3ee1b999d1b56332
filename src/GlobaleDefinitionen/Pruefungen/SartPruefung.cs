/*
 * Sart check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class SartPruefung : Pruefung<Sart>
    {
    }
}
