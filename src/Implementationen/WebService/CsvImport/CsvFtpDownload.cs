/*
 * Specialises FtpDownload for CSV files. It downloads into a "CSV" subfolder of the Edifact
 * transfer path and selects only wftp entries of type 5. Instead of recording each file in Edli,
 * it keeps the file's full local path in Dateiname for the caller.
 */
using System.Collections.Generic;
using ElvoNex.FTP;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
  public class CsvFtpDownload : FTP.FtpDownload, ICsvFtpDownload
  {
    public string Dateiname { get; set; }

    /// <summary>
    /// The default chain wires in a CsvFtpClient, so only the newest file of each listing is
    /// stored.
    /// </summary>
    public CsvFtpDownload(IFtpKonfiguration konfiguration) : this(new CsvFtpClient(konfiguration, new DateiBasisOperationen()), new WftpImplementation(), new ApplicationSettings(), new EdliImplementation(), new VerzeichnisBasisOperationen())
    {
    }

    public CsvFtpDownload(IFtpClient ftpClient, IWftpService wftpImplementation, IApplicationSettings applicationSettings, IEdliService edliImplementation, IVerzeichnisBasisOperationen verzeichnisBasisOperationen) : 
      base(ftpClient, wftpImplementation, applicationSettings, edliImplementation, verzeichnisBasisOperationen)
    {
    }

    protected override string _ErmittleTransferPfad()
    {
      return System.IO.Path.Combine(_ApplicationSettings.TransferPfadFuerEdifact(), "CSV");
    }

    protected override List<Filterkriterium> _ErstelleWftpFilter()
    {
      return new List<Filterkriterium>()
      {
        new Filterkriterium()
        {
          // Wert is passed as a byte, unlike the int in the base filter; the value 5 matches the
          // FtpTyp check in CsvFtpKonfiguration.
          Filtertyp = Filtertyp.Und,
          Operator = Operator.Gleich,
          Tabellenfeld = "wftp_typ",
          Wert = (byte) 5
        }
      };
    }

    /// <summary>
    /// Overrides without calling the base, so no Edli record is written; when several files arrive,
    /// Dateiname ends up holding the last one reported.
    /// </summary>
    protected override void _SpeichereDenDateinamen(string dateiname)
    {
      Dateiname = System.IO.Path.Combine(_DownloadPfad, dateiname);
    }
  }
}
