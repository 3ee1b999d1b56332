/*
 * Opens long-text CSV files for the generic CSV splitter by creating its stream reader with UTF-8
 * encoding.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System.Text;

    using global::Implementationen;

    using ElvoNex.Implementationen.WebService.CsvImport;

    public class LangTextCsvDateiZerleger : CsvDateiZerleger<CsvLangtextZeile>
    {
        protected override void _ErzeugeReader(string dateiname)
        {
            _Reader = _ErzeugeStreamReader(dateiname, Encoding.UTF8);
        }
    }
}
