/*
 * Declares a contract that takes server parameters and a list of CsvLangtextZeile rows, and
 * reports its outcome through a FehlerObjekt.
 */
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.WebService.CsvImport;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService.Implementationen.Selviro
{
	public interface ICsvWaobZeilenSpeicherer
	{
		FehlerObjekt Speichere(ServerParameter serverParameter, IList<CsvLangtextZeile> liste);
	}
}
