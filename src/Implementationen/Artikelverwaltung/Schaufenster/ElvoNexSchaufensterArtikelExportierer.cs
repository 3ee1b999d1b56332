using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Artikelverwaltung.Schaufenster
{
    /// <summary>
    /// Der EBG-Data Schaufensterexport (Tasks.ElvoNexSchaufensterExport). Welche Daten er wohin
    /// übergibt, zeigt der Programmteil nicht; er meldet das als Fehlertext.
    /// </summary>
    public class ElvoNexSchaufensterArtikelExportierer
    {
        /// <summary>
        /// Führt den Export aus; gibt den Fehlertext zurück, leer bei Erfolg.
        /// </summary>
        public string Exportiere(ServerParameter parameter, DateTime? letzteAusfuehrung)
        {
            return "EBG-Data Schaufensterexport: welche Daten in welches Ziel übergeben werden, ist im Programmteil nicht enthalten; es wurde nichts exportiert.";
        }
    }
}
