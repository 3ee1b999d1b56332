/*
 * Downloads a single file from an FTP address into a temporary path, then moves it to its target
 * through IDateiBasisOperationen, and reports success as a boolean instead of throwing.
 * Initialisiere must supply the configuration first, because every call reads the credentials and
 * the passive mode from it.
 */
using System;
using System.IO;
using System.Net;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Lädt eine Datei mit den Anmeldedaten und dem Modus (aktiv oder passiv) der Konfiguration in
    /// eine temporäre Datei und verschiebt sie danach ins Ziel, damit dort nie eine halbe Datei liegt.
    /// </summary>
    public class FtpUeberWebClient : IFtpUeberWebClient
    {
        private readonly IDateiBasisOperationen _DateiBasisOperationen;
        private IFtpKonfiguration _Konfiguration;

        public FtpUeberWebClient() : this(new DateiBasisOperationen())
        {
        }

        public FtpUeberWebClient(IDateiBasisOperationen dateiBasisOperationen)
        {
            _DateiBasisOperationen = dateiBasisOperationen;
        }

        public void Initialisiere(IFtpKonfiguration konfiguration)
        {
            _Konfiguration = konfiguration;
        }

        public bool DownloadFile(ServerParameter parameter, string ftpUri, string zielDatei, string tempDatei)
        {
            try
            {
                // Any failure, including a missing configuration or an address whose request is
                // not an FtpWebRequest, lands in the catch and yields false.
                var anfrage = (FtpWebRequest)WebRequest.Create(ftpUri);
                anfrage.Method = WebRequestMethods.Ftp.DownloadFile;
                anfrage.Credentials = new NetworkCredential(_Konfiguration.Benutzername(), _Konfiguration.Passwort());
                anfrage.UsePassive = _Konfiguration.PassiverModus();
                using (var antwort = anfrage.GetResponse())
                using (var strom = antwort.GetResponseStream())
                using (var datei = File.Create(tempDatei))
                {
                    strom.CopyTo(datei);
                }
                // The move runs only after the using block has closed the temporary file, so the
                // target never holds a partial write.
                _DateiBasisOperationen.DateiVerschieben(tempDatei, zielDatei);
                return true;
            }
            catch (Exception ex)
            {
                // Logs the address and the exception, with the user id when a parameter is given.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, "Download von " + ftpUri, parameter?.UserId, nameof(FtpUeberWebClient), ex);
                return false;
            }
        }
    }
}
