/*
 * Wart check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WartPruefung : Pruefung<Wart>
    {
    }
}
