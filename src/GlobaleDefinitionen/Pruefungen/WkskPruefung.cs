/*
 * Wksk check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkskPruefung : Pruefung<Wksk>
    {
    }
}
