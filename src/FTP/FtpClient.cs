/*
 * Downloads the files of a configured FTP directory into a local folder and can delete each one
 * from the server afterwards. Download reads the configuration for an id, lists the directory, and
 * filters the names by extension and name prefix. It then handles each file on its own, so one
 * failure does not stop the rest. The target folder and the error collection sit in fields set at
 * the start of each Download call and read by the per-file methods, so calls on one instance must
 * not overlap. Every FTP request takes its credentials and its active or passive mode from the
 * current configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.FTP
{
    /// <summary>
    /// Lädt die Dateien einer Ftp-Verbindung über FtpWebRequest herunter, aktiv oder passiv nach der
    /// Konfiguration, und löscht sie danach auf dem Server, wenn die Konfiguration es verlangt.
    /// </summary>
    public class FtpClient : IFtpClient
    {
        #region Felder

        protected IFtpKonfiguration _Konfiguration;
        private readonly IDateiBasisOperationen _DateiBasisOperationen;
        private string _ZielPfad;
        private FehlerObjekt _Fehler;

        #endregion

        #region Konstruktoren

        public FtpClient(IFtpKonfiguration konfiguration, IDateiBasisOperationen dateiBasisOperationen)
        {
            _Konfiguration = konfiguration;
            _DateiBasisOperationen = dateiBasisOperationen;
        }

        #endregion

        #region IFtpClient

        /// <summary>
        /// Raised after each successful download with the local file name, which may carry a
        /// numeric suffix.
        /// </summary>
        public event Action<string> SchreibeDenDateinamen;

        public void Initialisiere(IFtpKonfiguration konfiguration)
        {
            _Konfiguration = konfiguration;
        }

        public IEnumerable<string> ErstelleDateilisteFuer(string baseUri, string verzeichnis)
        {
            return _ListeDateien(new Uri(new Uri(baseUri), verzeichnis.Trim('/') + "/"));
        }

        /// <summary>
        /// Liest die Verbindung, listet das Verzeichnis und gibt die Dateien mit passender Endung an
        /// <see cref="_SpeichereDateienUndLoescheVonServer"/>. Fehler einzelner Dateien werden
        /// gesammelt, die übrigen Dateien trotzdem geladen.
        /// </summary>
        public FehlerObjekt Download(int wftpId, string zielPfad, ServerParameter parameter, string dateinamensanfang = "")
        {
            _Fehler = new FehlerObjekt();
            _ZielPfad = zielPfad;
            try
            {
                _Konfiguration.ReadConfiguration(parameter, wftpId);
                if (_Konfiguration.KeineKonfigurationVorhanden)
                {
                    return new FehlerObjekt($"Die Ftp-Konfiguration {wftpId} ist nicht vorhanden.");
                }

                // A null prefix counts as empty and matches every name; with prefix "ab",
                // "ab1.edi" passes if ".edi" is an accepted extension.
                var dateien = _ListeDateien(_Konfiguration.BaseUri())
                    .Where(d => _Konfiguration.PasstDieDateiEndung(Path.GetExtension(d)) && d.StartsWith(dateinamensanfang ?? ""))
                    .ToList();
                _SpeichereDateienUndLoescheVonServer(dateien);
            }
            catch (Exception ex)
            {
                // Reached only when reading the configuration, listing or filtering fails;
                // failures of single files are caught and recorded in
                // _SpeichereDateiUndLoescheVonServer.
                LogSchreiber.SchreibeException(ex, parameter?.UserId, nameof(FtpClient));
                _Fehler.Add($"Ftp-Download {wftpId} fehlgeschlagen: {ex.Message}");
            }

            return _Fehler;
        }

        #endregion

        #region Geschützte Methoden

        /// <summary>
        /// Virtual so that derived classes can change how the list is processed; the base handles
        /// the files one after another in list order.
        /// </summary>
        protected virtual void _SpeichereDateienUndLoescheVonServer(IList<string> dateiNamenListe)
        {
            foreach (var dateiname in dateiNamenListe)
            {
                _SpeichereDateiUndLoescheVonServer(dateiname);
            }
        }

        /// <summary>
        /// Lädt eine Datei ins Zielverzeichnis, meldet ihren Namen und löscht sie auf dem Server, wenn
        /// die Konfiguration es verlangt. Liegt dort schon eine Datei dieses Namens, wird sie nur bei
        /// erlaubten doppelten Dateinamen unter neuem Namen ("name_1.edi") abgelegt, sonst bleibt die
        /// Datei auf dem Server unberührt.
        /// </summary>
        protected void _SpeichereDateiUndLoescheVonServer(string dateiname)
        {
            try
            {
                var zielDatei = _ErmittleZielDatei(dateiname);
                // Null means the name is already taken and duplicates are not allowed; this is
                // logged but not counted as an error.
                if (zielDatei == null)
                {
                    LogSchreiber.SchreibeLogEintrag(LogLevel.Info, $"Die Datei {dateiname} liegt schon im Ziel und wird nicht geladen.", null, nameof(FtpClient));
                    return;
                }

                // Resolves relative to BaseUri, which must end in "/" for the file to land inside
                // the directory.
                var quelle = new Uri(_Konfiguration.BaseUri(), dateiname);
                _LadeHerunter(quelle, zielDatei);
                SchreibeDenDateinamen?.Invoke(Path.GetFileName(zielDatei));

                // Deletion happens only after a completed download; if it fails, the local copy
                // stays and an error is recorded.
                if (_Konfiguration.DateiLoeschen())
                {
                    _LoescheDateiVonFtpServer(quelle);
                }
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, null, nameof(FtpClient));
                _Fehler.Add($"Die Datei {dateiname} konnte nicht geladen werden: {ex.Message}");
            }
        }

        protected void _LoescheDateiVonFtpServer(Uri datei)
        {
            // GetResponse sends the request; disposing the response closes it, and its body is not
            // needed.
            using (_ErstelleAnfrage(datei, WebRequestMethods.Ftp.DeleteFile).GetResponse())
            {
            }
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Finds a free local path: "x.edi" if it is unused; otherwise, with duplicates allowed,
        /// the first free name among "x_1.edi", "x_2.edi" and so on, looping until one is free.
        /// </summary>
        private string _ErmittleZielDatei(string dateiname)
        {
            var zielDatei = Path.Combine(_ZielPfad, dateiname);
            if (!_DateiBasisOperationen.ExistiertDieDatei(zielDatei))
            {
                return zielDatei;
            }

            if (!_Konfiguration.DoppelteDateienErlaubt())
            {
                return null;
            }

            for (int nummer = 1; ; nummer++)
            {
                zielDatei = Path.Combine(_ZielPfad, $"{Path.GetFileNameWithoutExtension(dateiname)}_{nummer}{Path.GetExtension(dateiname)}");
                if (!_DateiBasisOperationen.ExistiertDieDatei(zielDatei))
                {
                    return zielDatei;
                }
            }
        }

        private IList<string> _ListeDateien(Uri verzeichnis)
        {
            using (var antwort = _ErstelleAnfrage(verzeichnis, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (var leser = new StreamReader(antwort.GetResponseStream()))
            {
                // Splitting on both CR and LF and removing empty entries turns a CRLF listing into
                // one name per entry.
                return leser.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private void _LadeHerunter(Uri quelle, string zielDatei)
        {
            // Streams the response straight into the target file; File.Create overwrites any file
            // of that name.
            using (var antwort = _ErstelleAnfrage(quelle, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (var strom = antwort.GetResponseStream())
            using (var datei = File.Create(zielDatei))
            {
                strom.CopyTo(datei);
            }
        }

        private FtpWebRequest _ErstelleAnfrage(Uri adresse, string methode)
        {
            var anfrage = (FtpWebRequest)WebRequest.Create(adresse);
            anfrage.Method = methode;
            anfrage.Credentials = new NetworkCredential(_Konfiguration.Benutzername(), _Konfiguration.Passwort());
            anfrage.UsePassive = _Konfiguration.PassiverModus();
            return anfrage;
        }

        #endregion
    }
}
