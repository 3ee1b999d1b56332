using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Exporte
{
    /// <summary>
    /// Ausführer des Tasks Exportieren. Welche Daten wohin exportiert werden, zeigt der Code nicht;
    /// der Ausführer protokolliert das als Fehler und meldet den Export als nicht erfolgreich.
    /// </summary>
    public class ExportTaskAusfuehrer : ITaskAusfuehrer
    {
        public bool ExportErfolgreich { get; private set; }

        public void FuehreAus(Task task, ServerParameter parameter)
        {
            ExportErfolgreich = false;
            LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Export nicht möglich: Inhalt und Ziel des Exports sind nicht festgelegt.", parameter.UserId, "ExportTaskAusfuehrer");
        }
    }
}
