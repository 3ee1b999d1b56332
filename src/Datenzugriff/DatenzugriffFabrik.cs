/*
 * Creates database access from one connection string. It is read lazily from the entry "Datenbank"
 * in the program's configuration, unless a caller has set a different one.
 */
using System;
using System.Configuration;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Erzeugt den Datenbankzugang mit der Verbindungszeichenfolge "Datenbank" aus der
    /// Konfiguration des Programms (App.config oder Web.config).
    /// </summary>
    public static class DatenzugriffFabrik
    {
        private static string _Verbindungszeichenfolge;

        /// <summary>Vorgabe aus der Konfiguration; ein Aufrufer kann sie ersetzen.</summary>
        public static string Verbindungszeichenfolge
        {
            get
            {
                // A missing entry stays null, so every later get reads the configuration again;
                // setting null also makes the next get fall back to the configuration.
                if (_Verbindungszeichenfolge == null)
                {
                    var eintrag = ConfigurationManager.ConnectionStrings["Datenbank"];
                    _Verbindungszeichenfolge = eintrag == null ? null : eintrag.ConnectionString;
                }
                return _Verbindungszeichenfolge;
            }
            set { _Verbindungszeichenfolge = value; }
        }

        public static T Erzeuge<T>()
        {
            if (typeof(T) == typeof(IDbZugriff))
            {
                // Checked on every call, so a missing connection string fails here rather than
                // when the first connection is opened.
                if (Verbindungszeichenfolge == null)
                {
                    throw new ConfigurationErrorsException("Die Verbindungszeichenfolge 'Datenbank' fehlt in der Konfiguration.");
                }
                // Each call creates a new DbZugriff; no transaction state is shared between
                // callers.
                return (T)(object)new DbZugriff(Verbindungszeichenfolge);
            }
            throw new NotSupportedException(typeof(T).ToString());
        }
    }
}
