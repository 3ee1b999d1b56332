namespace GlobaleDefinitionen
{
    /// <summary>
    /// Daten, die für die ganze Anwendung gelten.
    /// </summary>
    public static class Anwendungsdaten
    {
        /// <summary>Die Datenbank, für die die SQL-Statements gewählt werden.</summary>
        public static DatenbankVerbindung DbVerbindung = DatenbankVerbindung.MySql;
    }
}
