/*
 * Rewrites "2x" or "2X" in a size text as "XX", so "2XL" becomes "XXL". Null and empty input come
 * back unchanged.
 */
using System;

namespace ElvoNex.Implementationen.WebService
{
    public class GroesseWandler : IGroesseWandler
    {
        public string Ersetze(string groesse)
        {
            if (string.IsNullOrEmpty(groesse))
            {
                return groesse;
            }

            // Lowercase is checked first and all its occurrences are replaced; the uppercase check
            // runs only when no lowercase one exists.
            if (groesse.IndexOf("2x", StringComparison.Ordinal) >= 0)
            {
                return groesse.Replace("2x", "XX");
            }

            if (groesse.IndexOf("2X", StringComparison.Ordinal) >= 0)
            {
                return groesse.Replace("2X", "XX");
            }

            return groesse;
        }
    }
}
