using GlobaleDefinitionen;

namespace Implementationen.Schaufenster
{
    /// <summary>
    /// Der Schaufensterimport (Tasks.SchaufensterImport). Woher er Schaufensterartikel liest und
    /// wohin er sie schreibt, zeigt der Programmteil nicht; er meldet das als Fehlertext.
    /// </summary>
    public class SchaufensterArtikelImportierer
    {
        /// <summary>
        /// Führt den Import aus; gibt den Fehlertext zurück, leer bei Erfolg.
        /// </summary>
        public string Importiere(ServerParameter parameter)
        {
            return "Schaufensterimport: Quelle und Ziel des Imports sind im Programmteil nicht enthalten; es wurde nichts importiert.";
        }
    }
}
