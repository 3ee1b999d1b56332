using System.Linq;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Die Aktionen einer Katalogzeile im LIN-Segment (1229).
    /// </summary>
    public static class Aktionen
    {
        /// <summary>1 hinzugefügt, 2 gelöscht, 3 geändert, 4 keine Aktion.</summary>
        private static readonly string[] _Gueltige = { "1", "2", "3", "4" };

        public static bool IstGueltig(string aktion)
        {
            return _Gueltige.Contains(aktion);
        }
    }
}
