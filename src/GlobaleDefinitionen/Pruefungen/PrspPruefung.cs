/*
 * Prsp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrspPruefung : Pruefung<Prsp>
    {
    }
}
