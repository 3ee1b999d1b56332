/*
 * Matches a size text against the loaded Frgg print sizes, ignoring case. When that fails, it
 * retries with a run of leading X letters shortened to a count plus X, and returns null if nothing
 * matches.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFedas : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            var result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse, frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));

            // The longest run is tried first, so "XXXXXXL" is looked up as "6XL" before shorter
            // forms. Replace rewrites every occurrence in the string, not only the prefix. For
            // example, "XXL" has no direct match, stays "XXL" in the three-X step and is then
            // found as "2XL".
            if (result == null && groesse.StartsWith("XXXXXX"))
            {
                result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse.Replace("XXXXXX", "6X"), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
            }

            if (result == null && groesse.StartsWith("XXXXX"))
            {
                result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse.Replace("XXXXX", "5X"), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
            }

            if (result == null && groesse.StartsWith("XXXX"))
            {
                result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse.Replace("XXXX", "4X"), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
            }

            if (result == null && groesse.StartsWith("XX"))
            {
                result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse.Replace("XXX", "3X"), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
            }

            if (result == null && groesse.StartsWith("XX"))
            {
                result = _Groessen.FirstOrDefault(frgg => string.Equals(groesse.Replace("XX", "2X"), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
            }

            return result;
        }

    }
}
