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
    }
}
