/*
 * Wkat check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WkatPruefung : Pruefung<Wkat>
    {
    }
}
