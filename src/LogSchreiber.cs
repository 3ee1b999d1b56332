/*
 * Formats each entry as one line and writes it to stderr under a lock. The other methods turn
 * error objects and exceptions into such entries at Error level or at the level given.
 */
using System;
using System.Globalization;

namespace ElvoNex
{
    /// <summary>
    /// Schreibt Protokolleinträge, jeden als eine Zeile auf die Standardfehlerausgabe: Zeit, Stufe,
    /// Quelle, Benutzer und Text.
    /// </summary>
    public static class LogSchreiber
    {
        /// <summary>
        /// Shared by all callers, so lines from parallel threads are written whole, one after
        /// another.
        /// </summary>
        private static readonly object _Sperre = new object();

        public static void SchreibeLogEintrag(LogLevel level, string meldung, string userId = null, string quelle = null, Exception exception = null)
        {
            // The exception's ToString, including its stack trace, is appended after a separator.
            string text = exception == null ? meldung : meldung + " | " + exception;
            // Invariant culture keeps the timestamp layout fixed. Line breaks in the text become
            // spaces, so an entry with a stack trace still takes one line; a null source or user
            // prints as empty.
            string zeile = string.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3}: {4}",
                DateTime.Now,
                level.ToString().ToUpperInvariant(),
                quelle,
                userId,
                (text ?? string.Empty).Replace(Environment.NewLine, " ").Replace('\n', ' '));
            lock (_Sperre)
            {
                Console.Error.WriteLine(zeile);
            }
        }

        /// <summary>
        /// Schreibt die Meldungen des Fehlerobjekts als Fehler ins Protokoll und gibt es zurück.
        /// </summary>
        public static global::GlobaleDefinitionen.FehlerObjekt SchreibeLogEintragUndGebeFehlerObjektZurueck(global::GlobaleDefinitionen.ServerParameter parameter, global::GlobaleDefinitionen.FehlerObjekt fehler)
        {
            // A null error object logs an empty text. The object is returned unchanged, so a
            // caller can log and return in one statement.
            SchreibeLogEintrag(LogLevel.Error, fehler == null ? string.Empty : fehler.ToString(), parameter == null ? null : parameter.UserId);
            return fehler;
        }

        public static void SchreibeException(Exception exception, string userId = null, string quelle = null)
        {
            SchreibeException(LogLevel.Error, exception, userId, quelle);
        }

        public static void SchreibeException(LogLevel level, Exception exception, string userId, string quelle)
        {
            SchreibeLogEintrag(level, exception == null ? string.Empty : exception.ToString(), userId, quelle);
        }
    }
}
