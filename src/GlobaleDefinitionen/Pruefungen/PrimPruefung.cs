/*
 * Prim check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrimPruefung : Pruefung<Prim>
    {
    }
}
