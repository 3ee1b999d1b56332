using System.Configuration;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Daten, die für die ganze Anwendung gelten.
    /// </summary>
    public static class Anwendungsdaten
    {
        /// <summary>Die Datenbank, für die die SQL-Statements gewählt werden.</summary>
        public static DatenbankVerbindung DbVerbindung = DatenbankVerbindung.MySql;

        /// <summary>
        /// Die Verkaufsländer, deren Kataloge angenommen werden, z.B. "DE,AT,CH" (appSetting
        /// Laenderkennzeichen); leer nimmt jedes an.
        /// </summary>
        public static string Laenderkennzeichen = ConfigurationManager.AppSettings["Laenderkennzeichen"];
    }
}
