/*
 * Wgzk check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WgzkPruefung : Pruefung<Wgzk>
    {
    }
}
