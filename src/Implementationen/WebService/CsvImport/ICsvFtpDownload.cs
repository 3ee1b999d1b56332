/*
 * Declares a contract that pairs a Download call, which reports its outcome through a
 * FehlerObjekt, with a settable Dateiname property.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
	public interface ICsvFtpDownload
	{
		FehlerObjekt Download(ServerParameter parameter);
		string Dateiname { get; set; }
	}
}
