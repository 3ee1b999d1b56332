/*
 * Declares a contract where ErstellePositionen returns only a FehlerObjekt, and the resulting Prip
 * list is exposed through the get-only Positionen instead of being returned.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
	public interface IPositionsErsteller
	{
		FehlerObjekt ErstellePositionen(ServerParameter serverParameter, IList<CsvPripZeile> zeilen);
		IList<Prip> Positionen { get; }
	}
}
