/*
 * Builds a parameterised WHERE clause from nested filter criteria by walking the list recursively.
 * Each criterion becomes a condition, and its value is recorded under a generated name. One
 * counter numbers the parameters across the whole walk, groups included, so the names stay unique
 * within a call.
 */
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wandelt Filterkriterien in eine WHERE-Bedingung mit den Parametern @FP&lt;n&gt;, einer Nummer je
    /// Kriterium; die Werte einer SelectIn-Liste heißen @FP&lt;n&gt;_&lt;i&gt;. Die Kriterien einer Liste
    /// werden mit AND verknüpft, die einer Gruppe (<see cref="Filterkriterium.FilterListe"/>) mit OR.
    /// </summary>
    public class FilterWandler
    {
        /// <summary>
        /// Next parameter number; it advances once for each value comparison and once for each
        /// SelectIn list.
        /// </summary>
        private int _Nummer;

        public FilterWandler()
        {
            WhereStatement = string.Empty;
            Parameterliste = new Dictionary<string, object>();
        }

        public string WhereStatement { get; private set; }

        public Dictionary<string, object> Parameterliste { get; private set; }

        public void Wandle(List<Filterkriterium> filterkriterien)
        {
            Wandle(filterkriterien, 0);
        }

        /// <summary>
        /// Die Parameternummern beginnen bei <paramref name="parameterOffset"/>, damit sich die
        /// Parameter zweier Wandler nicht überschneiden.
        /// </summary>
        public void Wandle(List<Filterkriterium> filterkriterien, int parameterOffset)
        {
            // Each call resets the counter and the parameters, so the previous result is
            // discarded.
            _Nummer = parameterOffset;
            Parameterliste = new Dictionary<string, object>();
            WhereStatement = _Verknuepfe(filterkriterien, " AND ");
        }

        private string _Verknuepfe(IEnumerable<Filterkriterium> filterkriterien, string verknuepfung)
        {
            // A null list yields an empty clause; criteria that produce no text, such as empty
            // groups, are dropped so that no stray AND or OR remains.
            var bedingungen = (filterkriterien ?? Enumerable.Empty<Filterkriterium>())
                .Select(_WandleKriterium)
                .Where(b => !string.IsNullOrEmpty(b))
                .ToList();
            return string.Join(verknuepfung, bedingungen);
        }

        private string _WandleKriterium(Filterkriterium kriterium)
        {
            // A criterion with a non-empty FilterListe is treated only as a group; its own field,
            // operator and value are ignored.
            if (kriterium.FilterListe != null && kriterium.FilterListe.Count > 0)
            {
                string gruppe = _Verknuepfe(kriterium.FilterListe, " OR ");
                return gruppe.Length == 0 ? gruppe : "(" + gruppe + ")";
            }

            switch (kriterium.Operator)
            {
                case Operator.IstNull:
                    return kriterium.Tabellenfeld + " IS NULL";
                case Operator.IstNichtNull:
                    return kriterium.Tabellenfeld + " IS NOT NULL";
                case Operator.SelectIn:
                    // Example: field "a" with value "2,3" and counter 0 gives "a IN (@FP0_0,
                    // @FP0_1)" with the string values "2" and "3", and leaves the counter at 1.
                    return kriterium.Tabellenfeld + " IN (" + _SelectInParameter(kriterium.Wert, "@FP" + _Nummer++) + ")";
            }

            if (kriterium.Wert == null)
            {
                // A null value becomes a null test: Ungleich gives IS NOT NULL, every other
                // operator reaching this point gives IS NULL, and no parameter is added.
                return kriterium.Tabellenfeld + (kriterium.Operator == Operator.Ungleich ? " IS NOT NULL" : " IS NULL");
            }

            // Example: field "b" with GroesserAls, value 5 and counter 1 gives "b > @FP1" with
            // @FP1 = 5.
            return kriterium.Tabellenfeld + _Vergleich(kriterium.Operator) + _NeuerParameter(kriterium.Wert);
        }

        private string _SelectInParameter(object wert, string name)
        {
            var werte = wert as System.Collections.IEnumerable;
            // A string is itself enumerable as characters, so it is tested first and split as a
            // comma list instead.
            if (wert is string || werte == null)
            {
                // A comma list as SQL writes it: "2,3" or "'a', 'b''c'" (quoted, quotes doubled).
                werte = (wert ?? string.Empty).ToString().Split(',').Select(w => w.Trim().Trim('\'').Replace("''", "'"));
            }
            return string.Join(", ", werte.Cast<object>().Select((w, i) => _NeuerParameter(name + "_" + i, w)));
        }

        private string _NeuerParameter(object wert)
        {
            return _NeuerParameter("@FP" + _Nummer++, wert);
        }

        private string _NeuerParameter(string name, object wert)
        {
            // Dictionary.Add throws on a repeated name; the counter and the _i suffix keep the
            // names distinct within one call.
            Parameterliste.Add(name, wert);
            return name;
        }

        private static string _Vergleich(Operator op)
        {
            switch (op)
            {
                case Operator.Ungleich:
                    return " <> ";
                case Operator.GroesserAls:
                    return " > ";
                case Operator.GroesserGleich:
                    return " >= ";
                default:
                    // Any operator not listed here, equality included, compares with "=".
                    return " = ";
            }
        }
    }
}
