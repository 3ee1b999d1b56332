/*
 * Declares a contract that turns CsvPripZeile rows and a file name into a list of Pricat objects,
 * with a settable Fehler property next to the returned list.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
	public interface ICsvPripZeilenWandler
	{
		FehlerObjekt Fehler { get; set; }
		IList<Pricat> WandleAus(ServerParameter serverParameter, IList<CsvPripZeile> pripListe, string dateiname);
	}
}
