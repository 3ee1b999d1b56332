/*
 * Matches a size text to the first loaded print size that equals it, ignoring case, with no
 * rewriting; no match yields null.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerSchuh : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            return _Groessen
                .FirstOrDefault(frgg => string.Equals(
                    groesse,
                    frgg.frgg_druckgroesse,
                    StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
