using GlobaleDefinitionen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Liest eine Ftp-Verbindung und hält deren Werte bis zum nächsten Lesen.
    /// </summary>
    public interface IFtpConfigurationManager
    {
        /// <summary>True, wenn das letzte Lesen keine Verbindung gefunden hat.</summary>
        bool KeineKonfigurationVorhanden { get; set; }

        /// <summary>Die Adresse des Verzeichnisses auf dem Server, etwa "ftp://host/pfad".</summary>
        string UploadBaseUri();

        string UploadBaseUriBilder();

        string UserName();

        string Password();

        byte FtpTyp();

        bool UsePassive();

        /// <summary>True, wenn geladene Dateien auf dem Server gelöscht werden.</summary>
        bool FtpFileDelete();

        /// <summary>True, wenn eine Datei, deren Name im Ziel schon vorkommt, unter neuem Namen abgelegt wird.</summary>
        bool DoppelteDateienErlaubt();

        void ReadConfiguration(ServerParameter serverParamter, decimal id, Tasks task);

        void ReadConfiguration(ServerParameter serverParamter, decimal id);

        void ReadConfiguration(ServerParameter serverParamter, decimal id, string ersteller);
    }
}
