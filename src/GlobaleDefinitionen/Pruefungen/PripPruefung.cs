/*
 * Prip check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PripPruefung : Pruefung<Prip>
    {
    }
}
