/*
 * Reads a CSV file by name into a list of CsvPripZeile rows.
 */
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
    public interface ICsvDateiEinleser
    {
        IList<CsvPripZeile> LiesAus(string dateiname);
    }
}
