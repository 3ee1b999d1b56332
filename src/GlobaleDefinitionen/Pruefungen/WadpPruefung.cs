/*
 * Wadp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WadpPruefung : Pruefung<Wadp>
    {
    }
}
