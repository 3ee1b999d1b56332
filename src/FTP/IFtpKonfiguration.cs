using System;
using GlobaleDefinitionen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Die Ftp-Verbindung, mit der ein <see cref="IFtpClient"/> arbeitet, und die Regel, welche
    /// Dateien sie liefert.
    /// </summary>
    public interface IFtpKonfiguration
    {
        bool KeineKonfigurationVorhanden { get; }

        /// <summary>Die Adresse des Verzeichnisses auf dem Server, immer mit "/" am Ende.</summary>
        Uri BaseUri();

        void ReadConfiguration(ServerParameter serverParameter, decimal id);

        void ReadConfiguration(ServerParameter serverParameter, decimal id, string ersteller);

        bool DateiLoeschen();

        bool DoppelteDateienErlaubt();

        string Benutzername();

        string Passwort();

        bool PassiverModus();

        /// <summary>Prüft die Endung einer Datei auf dem Server, etwa ".edi".</summary>
        bool PasstDieDateiEndung(string dateiEndung);
    }
}
