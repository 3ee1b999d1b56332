/*
 * Declares a contract that takes server parameters, a list of CsvPripZeile rows and a file name,
 * and returns a FehlerObjekt.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
	public interface ICsvPripZeilenSpeicherer
	{
		FehlerObjekt Speichere(ServerParameter serverParameter, IList<CsvPripZeile> zeilen, string dateiname);
	}
}
