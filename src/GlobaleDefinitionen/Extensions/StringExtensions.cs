namespace GlobaleDefinitionen.Extensions
{
    public static class StringExtensions
    {
        /// <summary>Der Text ohne führende Nullen, z.B. für den Vergleich von EANs; null bleibt null.</summary>
        public static string EntferneFuehrendeNullen(this string text)
        {
            return text == null ? null : text.TrimStart('0');
        }

        /// <summary>Der Text, gekürzt auf höchstens <paramref name="laenge"/> Zeichen; null bleibt null.</summary>
        public static string KuerzeAuf(this string text, int laenge)
        {
            return text == null || text.Length <= laenge ? text : text.Substring(0, laenge);
        }

        /// <summary>Die ersten <paramref name="laenge"/> Zeichen, wie <see cref="KuerzeAuf"/>.</summary>
        public static string Left(this string text, int laenge)
        {
            return text.KuerzeAuf(laenge);
        }

        /// <summary>Der Teil nach dem letzten <paramref name="trenner"/>, oder der ganze Text ohne ihn.</summary>
        public static string LastPartUsingSeparator(this string text, string trenner)
        {
            int stelle = text.LastIndexOf(trenner, System.StringComparison.Ordinal);
            return stelle < 0 ? text : text.Substring(stelle + trenner.Length);
        }

        /// <summary>Der Text ohne <paramref name="ende"/> am Ende, wenn er darauf endet.</summary>
        public static string EntferneAmEnde(this string text, string ende)
        {
            return text.EndsWith(ende, System.StringComparison.Ordinal) ? text.Substring(0, text.Length - ende.Length) : text;
        }
    }
}
