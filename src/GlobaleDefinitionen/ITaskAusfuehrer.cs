namespace GlobaleDefinitionen
{
    /// <summary>
    /// Führt eine geplante Aufgabe aus, etwa einen Import oder einen Datenexport.
    /// </summary>
    public interface ITaskAusfuehrer
    {
        /// <summary>Gibt an, ob der Datenexport beim letzten Lauf erfolgreich war.</summary>
        bool ExportErfolgreich { get; }

        /// <summary>Der Datenexport wird ausgeführt.</summary>
        void FuehreAus(Task task, ServerParameter parameter);
    }
}
