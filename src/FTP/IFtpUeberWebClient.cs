using GlobaleDefinitionen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Lädt einzelne Dateien über ihre ftp-Adresse.
    /// </summary>
    public interface IFtpUeberWebClient
    {
        void Initialisiere(IFtpKonfiguration konfiguration);

        /// <summary>Lädt die Datei erst in die temporäre Datei und verschiebt sie dann ins Ziel; false bei einem Fehler.</summary>
        bool DownloadFile(ServerParameter parameter, string ftpUri, string zielDatei, string tempDatei);
    }
}
