/*
 * Configures the generic FTP download for long-text files. The transfer path is the EDIFACT
 * transfer path plus a "Langtexte" subfolder. WFTP entries are selected by three selective
 * equality criteria. Downloaded file names are not recorded, because the override that would store
 * them is empty.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System.Collections.Generic;

    using ElvoNex.FTP;
    using ElvoNex.Implementationen.WebService.FTP;

    using global::GlobaleDefinitionen;

    public class SelviroFtpDownload : FtpDownload, ISelviroFtpDownload
    {
        public SelviroFtpDownload(IFtpKonfiguration konfiguration)
            : base(konfiguration)
        {
        }

        /// <summary>
        /// Example: a configured EDIFACT path P gives the transfer path P combined with
        /// "Langtexte".
        /// </summary>
        protected override string _ErmittleTransferPfad()
        {
            var pfad = _ApplicationSettings.TransferPfadFuerEdifact();

            // If no EDIFACT path is configured, the transfer path is empty rather than a bare
            // "Langtexte" folder.
            if (string.IsNullOrEmpty(pfad))
            {
                return string.Empty;
            }

            pfad = _VerzeichnisBasisOperationen.Combine(pfad, "Langtexte");

            return pfad;
        }

        /// <summary>
        /// Builds one Selektiv criterion with Operator.Gleich for each of the type, creator and
        /// description fields. The type value is an integer and the other two values are strings.
        /// </summary>
        protected override List<Filterkriterium> _ErstelleWftpFilter()
        {
            // WFTP_Typ = 5
            // WFTP_Ersteller = 'VED'
            // WFTP_Bezeichnung = 'VEDESLANGTEXT'
            return new List<Filterkriterium>
                       {
                           new Filterkriterium
                               {
                                   Filtertyp = Filtertyp.Selektiv,
                                   Operator = Operator.Gleich,
                                   Tabellenfeld = "wftp_typ",
                                   Wert = 5
                               },
                           new Filterkriterium
                               {
                                   Filtertyp = Filtertyp.Selektiv,
                                   Operator = Operator.Gleich,
                                   Tabellenfeld = "wftp_ersteller",
                                   Wert = "VED"
                               },
                           new Filterkriterium
                               {
                                   Filtertyp = Filtertyp.Selektiv,
                                   Operator = Operator.Gleich,
                                   Tabellenfeld = "wftp_bezeichnung",
                                   Wert = "VEDESLANGTEXT"
                               }
                       };
        }

        /// <summary>
        /// Left empty, so completed downloads do not record their file names.
        /// </summary>
        protected override void _SpeichereDenDateinamen(string dateiname)
        {
        }
    }
}
