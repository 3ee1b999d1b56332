/*
 * Wesk check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WeskPruefung : Pruefung<Wesk>
    {
    }
}
