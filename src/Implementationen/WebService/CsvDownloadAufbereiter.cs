/*
 * Runs one CSV FTP download per call and keeps the local path of the downloaded file so the import
 * step can read it.
 */
using ElvoNex.FTP;
using ElvoNex.Implementationen.WebService.CsvImport;
using GlobaleDefinitionen;
using ElvoNex.Implementationen.WebService.FTP;

namespace ElvoNex.Implementationen.WebService
{
  public class CsvDownloadAufbereiter : ICsvDownloadAufbereiter
  {
    private readonly IFtpKonfiguration _FtpKonfiguration;
    protected ICsvFtpDownload _CsvFtpDownload;

    public string Dateiname { get; private set; }

    public CsvDownloadAufbereiter() : this(new CsvFtpKonfiguration())
    {
    }

    public CsvDownloadAufbereiter(IFtpKonfiguration ftpKonfiguration)
    {
      _FtpKonfiguration = ftpKonfiguration;
    }

    public FehlerObjekt Download(ServerParameter parameter)
    {
      // A new download object is created for every call, so no file name carries over inside it
      // from an earlier run.
      _CsvFtpDownload = _ErstelleDenFtpDownload();

      var fehler = _CsvFtpDownload.Download(parameter);

      // Dateiname is overwritten only on success; after a failed call it still holds the value
      // from an earlier successful one.
      if(!fehler.HatFehler())
      {
        Dateiname = _CsvFtpDownload.Dateiname;
      }

      return fehler;
    }

    /// <summary>
    /// Virtual so that a derived class can supply a different ICsvFtpDownload.
    /// </summary>
    protected virtual ICsvFtpDownload _ErstelleDenFtpDownload()
    {
      return new CsvFtpDownload(_FtpKonfiguration);
    }
  }
}
