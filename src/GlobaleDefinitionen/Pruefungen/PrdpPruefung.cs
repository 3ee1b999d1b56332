/*
 * Prdp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrdpPruefung : Pruefung<Prdp>
    {
    }
}
