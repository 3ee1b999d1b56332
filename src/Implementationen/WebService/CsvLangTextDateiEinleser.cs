/*
 * Reads a long-text CSV file into rows through the injected splitter. A blank file name, an
 * exception while splitting or an empty result all give a new empty list. Otherwise a leading
 * header row is dropped and the remaining list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService.CsvImport;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class CsvLangTextDateiEinleser : ICsvLangTextDateiEinleser
    {
        private readonly ICsvDateiZerleger<CsvLangtextZeile> _DateiZerleger;
        /// <summary>
        /// Holds the result of the last read, so the returned list is this same instance.
        /// </summary>
        private List<CsvLangtextZeile> _Liste;

        public CsvLangTextDateiEinleser() : this(new LangTextCsvDateiZerleger())
        { }

        public CsvLangTextDateiEinleser(ICsvDateiZerleger<CsvLangtextZeile> dateiZerleger)
        {
            _DateiZerleger = dateiZerleger;
        }

        public IList<CsvLangtextZeile> LiesAus(string dateiname)
        {
            if (string.IsNullOrWhiteSpace(dateiname))
                return new List<CsvLangtextZeile>();

            _LiesDateiInListeAus(dateiname);

            if (_SindKeineDatenVorhanden())
                return new List<CsvLangtextZeile>();

            _EntferneDieHeader();

            return _Liste;
        }

        private bool _SindKeineDatenVorhanden()
        {
            return _Liste == null || !_Liste.Any();
        }

        private void _EntferneDieHeader()
        {
            CsvLangtextZeile element = _Liste.First();

            // Only the first row is checked, and both fields must equal the column names exactly,
            // with the same case.
            if (element.SelviroArtikelnummer == "SelviroArtikelnummer" 
                && element.Grunddatentext == "Grunddatentext")
            {
                _Liste.Remove(element);
            }
        }

        /// <summary>
        /// Any exception from the splitter is swallowed and turns into an empty list, so a missing
        /// or unreadable file looks the same as an empty one.
        /// </summary>
        private void _LiesDateiInListeAus(string dateiname)
        {
            try
            {
                _Liste = _DateiZerleger.Zerlege(dateiname);
            }
            catch(Exception)
            {
                _Liste = new List<CsvLangtextZeile>();
            }
        }
    }
}
