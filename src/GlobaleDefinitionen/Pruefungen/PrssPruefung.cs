/*
 * Prss check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrssPruefung : Pruefung<Prss>
    {
    }
}
