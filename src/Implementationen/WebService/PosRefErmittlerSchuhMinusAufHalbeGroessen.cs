/*
 * Matches sizes ignoring case after writing a trailing "-" as the half size ".5" with a dot. For
 * example, "42-" is looked up as "42.5", while other sizes are compared unchanged.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerSchuhMinusAufHalbeGroessen : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            return _Groessen.FirstOrDefault(frgg =>
                string.Equals(_WandleMinusInHalbeGroesse(groesse), frgg.frgg_druckgroesse,
                    StringComparison.CurrentCultureIgnoreCase));
        }
        private static string _WandleMinusInHalbeGroesse(string groesse)
        {
            var result = groesse;
            if (groesse.EndsWith("-"))
            {
                result = groesse.Substring(0, groesse.Length - 1) + ".5";
            }
            return result;
        }
    }
}
