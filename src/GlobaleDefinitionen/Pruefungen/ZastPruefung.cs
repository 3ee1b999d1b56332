/*
 * Zast check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class ZastPruefung : Pruefung<Zast>
    {
    }
}
