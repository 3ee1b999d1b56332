/*
 * Ligg check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class LiggPruefung : Pruefung<Ligg>
    {
    }
}
