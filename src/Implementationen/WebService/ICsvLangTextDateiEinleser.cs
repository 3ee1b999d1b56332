/*
 * Declares a contract that maps a dateiname string to a list of CsvLangtextZeile rows.
 */
using ElvoNex.Implementationen.WebService.CsvImport;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
	public interface ICsvLangTextDateiEinleser
	{
		IList<CsvLangtextZeile> LiesAus(string dateiname);
	}
}
