/*
 * Matches after removing "/" from the article size and "-" from each print size, ignoring case.
 * Example: "38/40" matches "38-40", since both become "3840".
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFedasOhneSlashOhneMinus : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            string groesseOhneSlash = groesse.Replace("/", "");
            return _Groessen.FirstOrDefault(frgg => string.Equals(groesseOhneSlash, frgg.frgg_druckgroesse.Replace("-", ""), StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
