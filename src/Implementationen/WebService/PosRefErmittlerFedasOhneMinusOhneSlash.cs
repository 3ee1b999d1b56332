/*
 * Matches sizes ignoring case, after dropping every "-" from the size text and every "/" from each
 * print size. So "38-40" becomes "3840" and finds a row printed "38/40".
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFedasOhneMinusOhneSlash : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            var groesseOhneMinus = groesse.Replace("-", "");
            return _Groessen
                .FirstOrDefault(frgg => string.Equals(
                    groesseOhneMinus,
                    frgg.frgg_druckgroesse.Replace("/", ""),
                    StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
