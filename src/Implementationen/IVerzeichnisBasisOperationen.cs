using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Verzeichnisoperationen auf dem lokalen Dateisystem.
    /// </summary>
    public interface IVerzeichnisBasisOperationen
    {
        bool ExistiertDasVerzeichnis(string verzeichnis);

        void ErstelleVerzeichnis(string verzeichnis);

        /// <summary>Legt das Verzeichnis samt fehlender übergeordneter Verzeichnisse an.</summary>
        void PruefeUndErstelleVerzeichnisse(string verzeichnis);

        string Combine(string pfad, string name);

        /// <summary>Das Verzeichnis, in dem die Datei liegt.</summary>
        string BestimmeVerzeichnis(string dateiname);

        /// <summary>Die Dateien des Verzeichnisses, ohne Unterverzeichnisse, die zum Muster passen.</summary>
        FileSystemInfo[] ErstelleDateiListeAusDemTopVerzeichnisFuer(string verzeichnis, string muster);
    }
}
