/*
 * Finds the first print size equal to the article size, ignoring case and with no character
 * conversion.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerNurMinus : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            return _Groessen.FirstOrDefault(frgg => string.Equals(groesse, frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
