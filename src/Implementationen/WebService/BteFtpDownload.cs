/*
 * Downloads files for every FTP entry of type 6 and collects the errors of all entries in one
 * FehlerObjekt. Download sets the server parameters first, fetches the entry list through the base
 * class with the filter from _ErstelleWftpFilter, then for each entry sets the shared
 * _DownloadPfad before calling _HoleDatei. Entries with id 0 write into the configured transfer
 * path itself, and all others write into a subdirectory per entry. File names are not saved to the
 * database.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ElvoNex.FTP;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Exporte;
using ElvoNex.Implementationen.WebService.FTP;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;
using Implementationen.Datenbankzugriff;

namespace ElvoNex.Implementationen.WebService
{
    public class BteFtpDownload : FtpDownload, IBteFtpDownload
    {
        public BteFtpDownload(IFtpKonfiguration konfiguration) 
            : this(new FtpClient(konfiguration, new DateiBasisOperationen()), 
                new WftpImplementation(), new ApplicationSettings(), new EdliImplementation(), new VerzeichnisBasisOperationen())
        {
        }

        public BteFtpDownload(
            IFtpClient ftpClient,
            IWftpService wftpImplementation, 
            IApplicationSettings applicationSettings, 
            IEdliService edliImplementation,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
            : base(ftpClient, wftpImplementation, applicationSettings, edliImplementation, verzeichnisBasisOperationen)
        {
        }

        private string _ErmittleTransferPfad(Wftp wftp)
        {
            if (wftp.wftp_id == 0)
                return _ApplicationSettings.EintragFuerBteFtpTransferPfad();

            // The id is padded to six digits, e.g. 42 becomes "000042"; longer ids are kept whole.
            string id = wftp.wftp_id.ToString(CultureInfo.InvariantCulture).PadLeft(6, '0');
            string downloadPfad = Path.Combine(_ApplicationSettings.EintragFuerBteFtpTransferPfad(), id);

            // Creates the per-entry directory when it is missing, so the download has somewhere to
            // write.
            _VerzeichnisBasisOperationen.PruefeUndErstelleVerzeichnisse(downloadPfad);

            return downloadPfad;
        }

        public FehlerObjekt Download(ServerParameter parameter)
        {
            // Must come before _HoleDieFtpListe so the list is read for these parameters.
            _SetzeServerParameter(parameter);

            var fehlerObjekt = new FehlerObjekt();

            _HoleDieFtpListe();

            foreach (Wftp wftp in _FtpListe)
            {
                // _DownloadPfad is shared state, so it is set right before _HoleDatei for each
                // entry.
                _DownloadPfad = _ErmittleTransferPfad(wftp);
                fehlerObjekt.AddRange(_HoleDatei(wftp));
            }

            return fehlerObjekt;
        }

        protected override List<Filterkriterium> _ErstelleWftpFilter()
        {
            return new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Standard,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "wftp_typ",
                    Wert = (byte)6
                }
            };
        }

        protected override void _SpeichereDenDateinamen(string dateiname)
        {
            // Dateien aus BTE-Onlinehaendlerportal haben keinen Inhalt im Dateinamen, der auf die 
            // Kundennummer hinweist. Der Name kann also nicht in die Datenbank gespeichert werden.
        }
    }
}
