using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Lädt Dateien von einem Ftp-Server.
    /// </summary>
    public interface IFtpClient
    {
        /// <summary>Wird für jede gespeicherte Datei mit ihrem Namen im Zielverzeichnis ausgelöst.</summary>
        event Action<string> SchreibeDenDateinamen;

        void Initialisiere(IFtpKonfiguration konfiguration);

        /// <summary>Die Namen der Dateien im Verzeichnis unterhalb der Adresse.</summary>
        IEnumerable<string> ErstelleDateilisteFuer(string baseUri, string verzeichnis);

        /// <summary>
        /// Lädt die passenden Dateien der Ftp-Verbindung mit der Id in das Zielverzeichnis; mit
        /// einem Dateinamensanfang nur die Dateien, deren Name so beginnt.
        /// </summary>
        FehlerObjekt Download(int wftpId, string zielPfad, ServerParameter parameter, string dateinamensanfang = "");
    }
}
