/*
 * Declares a contract that maps CsvLangtextZeile rows to a list of Waob objects, with a settable
 * Fehler property next to the returned list.
 */
using ElvoNex.Implementationen.WebService.CsvImport;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService.Implementationen.Selviro
{
	public interface ICsvLangtextZeilenWandler
	{
		FehlerObjekt Fehler { get; set; }
		IList<Waob> WandleAus(IList<CsvLangtextZeile> pripListe);
	}
}
