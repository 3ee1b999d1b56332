/*
 * Prik check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class PrikPruefung : Pruefung<Prik>
    {
    }
}
