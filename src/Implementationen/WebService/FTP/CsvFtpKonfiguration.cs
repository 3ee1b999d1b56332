/*
 * FTP configuration for the CSV import that accepts a file only if the configured FTP type is 5
 * and its extension is ".txt" in any letter case, e.g. ".TXT".
 */
using ElvoNex.FTP;
using ElvoNex.Implementationen.WebKatalog.Backend;

namespace ElvoNex.Implementationen.WebService.FTP
{
  public class CsvFtpKonfiguration : FtpKonfigurationBasis
  {
    public CsvFtpKonfiguration() : this(new WFtpKonfigurationsManager())
    {
    }

    public CsvFtpKonfiguration(IFtpConfigurationManager konfigurationsManager) : base(konfigurationsManager)
    {
    }

    public override bool PasstDieDateiEndung(string dateiEndung)
    {
      return (_KonfigurationsManager.FtpTyp() == 5) &&
             (dateiEndung != null && dateiEndung.ToLower() == ".txt");
    }
  }
}
