/*
 * Prsk check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrskPruefung : Pruefung<Prsk>
    {
    }
}
