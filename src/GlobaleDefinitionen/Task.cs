using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Aufgabentabelle, wie sie dem Ausführer einer Aufgabe übergeben wird.
    /// </summary>
    public class Task
    {
        /// <summary>Zeitpunkt der letzten Ausführung; null, wenn die Aufgabe noch nie lief.</summary>
        public DateTime? task_letzteausfuehrung { get; set; }
    }
}
