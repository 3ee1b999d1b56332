/*
 * Turns a decimal point in the article size into a comma, then finds the first print size equal to
 * it, ignoring case. Example: "42.5" matches a print size "42,5".
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PosRefErmittlerFedasPunktAufKomma : PosRefErmittlerBasis
    {
        protected override Frgg _ErmittleGroesseFuer(string groesse)
        {
            // The conversion is repeated for every candidate; the first match wins.
            return _Groessen.FirstOrDefault(frgg => string.Equals(_WandlePunktInKomma(groesse), frgg.frgg_druckgroesse, StringComparison.CurrentCultureIgnoreCase));
        }

        private string _WandlePunktInKomma(string groesse)
        {
            string groesseReturnWert = groesse;
            // Without a point, the size is compared as given.
            if (groesse.IndexOf(".", StringComparison.Ordinal) >= 0)
            {
                groesseReturnWert = groesse.Replace(".", ",");
            }

            return groesseReturnWert;
        }
    }
}
