/*
 * Prop check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PropPruefung : Pruefung<Prop>
    {
    }
}
