/*
 * Declares a contract that builds one Prik from a single CsvPripZeile, the kundenGln string and a
 * file name.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
	public interface IKopfErsteller
	{
		Prik Erstelle(ServerParameter serverParameter, CsvPripZeile zeile, string kundenGln, string dateiname);
	}
}
