/*
 * Matches sizes ignoring case with every "/" removed on both sides, so "38/40" and "3840" find
 * each other.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFedasOhneSlash : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            var groesseOhneSlash = groesse.Replace("/", "");
            return _Groessen
                .FirstOrDefault(frgg => string.Equals(groesseOhneSlash, frgg.frgg_druckgroesse.Replace("/", ""), StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
