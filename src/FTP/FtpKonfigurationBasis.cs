/*
 * Exposes the values of an IFtpConfigurationManager through the IFtpKonfiguration contract and
 * leaves only the extension check to derived classes. The getters forward to the manager, so they
 * reflect whichever ReadConfiguration call ran last.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Gibt die Werte des Konfigurationsmanagers weiter; die Ableitungen legen fest, welche
    /// Dateiendungen passen.
    /// </summary>
    public abstract class FtpKonfigurationBasis : IFtpKonfiguration
    {
        protected readonly IFtpConfigurationManager _KonfigurationsManager;

        protected FtpKonfigurationBasis(IFtpConfigurationManager konfigurationsManager)
        {
            _KonfigurationsManager = konfigurationsManager;
        }

        public bool KeineKonfigurationVorhanden => _KonfigurationsManager.KeineKonfigurationVorhanden;

        /// <summary>
        /// Hängt "/" an, damit <c>new Uri(BaseUri(), name)</c> die Datei im Verzeichnis ergibt.
        /// </summary>
        public Uri BaseUri()
        {
            var adresse = _KonfigurationsManager.UploadBaseUri();
            return new Uri(adresse.EndsWith("/") ? adresse : adresse + "/");
        }

        public void ReadConfiguration(ServerParameter serverParameter, decimal id)
        {
            _KonfigurationsManager.ReadConfiguration(serverParameter, id);
        }

        public void ReadConfiguration(ServerParameter serverParameter, decimal id, string ersteller)
        {
            _KonfigurationsManager.ReadConfiguration(serverParameter, id, ersteller);
        }

        public bool DateiLoeschen()
        {
            // Maps to the manager's FtpFileDelete flag, which FtpClient checks after each
            // download.
            return _KonfigurationsManager.FtpFileDelete();
        }

        public bool DoppelteDateienErlaubt()
        {
            return _KonfigurationsManager.DoppelteDateienErlaubt();
        }

        public string Benutzername()
        {
            return _KonfigurationsManager.UserName();
        }

        public string Passwort()
        {
            return _KonfigurationsManager.Password();
        }

        public bool PassiverModus()
        {
            return _KonfigurationsManager.UsePassive();
        }

        /// <summary>
        /// FtpClient passes the extension as Path.GetExtension returns it, dot included, such as
        /// ".edi", or an empty string when the name has none.
        /// </summary>
        public abstract bool PasstDieDateiEndung(string dateiEndung);
    }
}
