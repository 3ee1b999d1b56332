using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Dateioperationen auf dem lokalen Dateisystem.
    /// </summary>
    public interface IDateiBasisOperationen
    {
        bool ExistiertDieDatei(string dateiname);

        /// <summary>Verschiebt die Datei; eine vorhandene Zieldatei wird ersetzt.</summary>
        void DateiVerschieben(string quelle, string ziel);

        void DateiLoeschen(string dateiname);

        FileSystemInfo HoleFileSystemInfo(string dateiname);
    }
}
