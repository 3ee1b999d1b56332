/*
 * Edli check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class EdliPruefung : Pruefung<Edli>
    {
    }
}
