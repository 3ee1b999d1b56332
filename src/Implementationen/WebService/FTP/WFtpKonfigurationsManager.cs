/*
 * Loads one FTP setting row through IWftpService and keeps its values in fields, which the
 * IFtpConfigurationManager getters then hand out. A ReadConfiguration overload must run first. It
 * builds a filter on the row id, or on type plus creator, fetches the matching rows and copies the
 * first one into the fields. Until then, and after a lookup that finds nothing, the getters return
 * whatever the fields already hold. KeineKonfigurationVorhanden tells callers whether the last
 * lookup found a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.FTP;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

// ReSharper disable once CheckNamespace
namespace ElvoNex.Implementationen.WebService.FTP
{
    public class WFtpKonfigurationsManager : IFtpConfigurationManager
    {
        #region Felder

        private readonly IWftpService _WftpImplementation;

        private string _UserName;

        private string _Password;

        private string _UriString;

        private bool _UsePassiveMode;

        private byte _FtpTyp;

        private bool _FtpFileDelete;

        private bool _AllowDuplicateFileNames;

        #endregion

        #region Properties

        /// <summary>
        /// Set by every ReadConfiguration call: true when the filter matched no row, false
        /// otherwise.
        /// </summary>
        public bool KeineKonfigurationVorhanden { get; set; }

        #endregion

        #region IFtpConfigurationsManager
        public bool DoppelteDateienErlaubt()
        {
            return _AllowDuplicateFileNames;
        }
        #endregion

        #region Konstruktoren
        public WFtpKonfigurationsManager() : this(new WftpImplementation()) { }

        public WFtpKonfigurationsManager(IWftpService wftpImplementation)
        {
            _WftpImplementation = wftpImplementation;
        }

        #endregion

        #region IFtpKonfigurationsManager

        public string UploadBaseUri()
        {
            return _UriString;
        }

        /// <summary>
        /// Returns the same value as UploadBaseUri; no second address is read from the row.
        /// </summary>
        public string UploadBaseUriBilder()
        {
            return _UriString;
        }

        public string UserName()
        {
            return _UserName;
        }

        public string Password()
        {
            return _Password;
        }
        public byte FtpTyp()
        {
            return _FtpTyp;
        }

        public bool UsePassive()
        {
            return _UsePassiveMode;
        }

        public bool FtpFileDelete()
        {
            return _FtpFileDelete;
        }

        /// <summary>
        /// The task argument is ignored; the lookup is by row id alone.
        /// </summary>
        public void ReadConfiguration(ServerParameter serverParamter, decimal id, Tasks task)
        {
            ReadConfiguration(serverParamter, id);
        }

        public void ReadConfiguration(ServerParameter serverParamter, decimal id)
        {
            var ftpListe = _WftpImplementation.HoleAlleFuerFilter(serverParamter, _ErstelleFilter(id));
            _SetzeKonfigurationswerte(ftpListe);
        }

        /// <summary>
        /// Here id is matched against wftp_typ, not wftp_id, together with the creator, so it
        /// selects by kind of configuration rather than by a single row.
        /// </summary>
        public void ReadConfiguration(ServerParameter serverParamter, decimal id, string ersteller)
        {
            var ftpListe = _WftpImplementation.HoleAlleFuerFilter(
                serverParamter, _ErstelleFilter(id, ersteller)
                );
            _SetzeKonfigurationswerte(ftpListe);
        }
        #endregion

        #region Private Methoden
        private void _SetzeKonfigurationswerte(IList<Wftp> ftpListe)
        {
            // On no match the fields are left as they were, so values from an earlier successful
            // read stay visible through the getters.
            if (!ftpListe.HatElemente())
            {
                KeineKonfigurationVorhanden = true;
                return;
            }
            KeineKonfigurationVorhanden = false;

            // If several rows match, only the first in the service's order is used.
            var ftpKonfiguration = ftpListe.First();

            // The URI is built first. If the row has no server, the ArgumentException leaves this
            // method with KeineKonfigurationVorhanden already false and all other fields
            // unchanged.
            _UriString = _GetUploadString(ftpKonfiguration.wftp_server, ftpKonfiguration.wftp_pfad);
            _UserName = ftpKonfiguration.wftp_username;
            _Password = ftpKonfiguration.wftp_passwort;
            _UsePassiveMode = ftpKonfiguration.wftp_passiv;
            _FtpTyp = ftpKonfiguration.wftp_typ;
            _FtpFileDelete = ftpKonfiguration.wftp_loeschen;
            _AllowDuplicateFileNames = ftpKonfiguration.wftp_doppelte_dateinamen;
        }

        private List<Filterkriterium> _ErstelleFilter(decimal typ, string ersteller)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.StartDemBegriffBelegtesFeld,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wftp_typ",
                    Wert = typ
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.StartDemBegriffBelegtesFeld,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wftp_ersteller",
                    Wert = ersteller
                }
            };
        }
        private List<Filterkriterium> _ErstelleFilter(decimal wftpId)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.StartDemBegriffBelegtesFeld,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wftp_id",
                    Wert = wftpId
                }
            };
        }

        private string _GetUploadString(string server, string directory)
        {
            if (string.IsNullOrWhiteSpace(server))
                throw new ArgumentException("Es ist keine Ftp-Serveradresse hinterlegt!");
            // fuegt am Ende des Base-Uri-Strings "/", falls nicht vorhanden
            var baseUri = new Uri($"ftp://{(server.EndsWith("/") ? server : $"{server}/")}");
            // entfernt am Anfang des Relative-Uri-Strings ein "/", was nicht erlaubt ist
            var relativeUri = string.IsNullOrWhiteSpace(directory) ? string.Empty : directory.StartsWith("/") ? directory.Substring(1) : directory;
            return new Uri(baseUri, relativeUri).OriginalString;
        }
        #endregion
    }
}
