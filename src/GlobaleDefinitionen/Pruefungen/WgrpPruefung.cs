/*
 * Wgrp check; the inherited Pruefe returns a new FehlerObjekt.
 */
namespace GlobaleDefinitionen
{
    public class WgrpPruefung : Pruefung<Wgrp>
    {
    }
}
