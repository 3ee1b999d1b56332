using System.Collections.Generic;
using System.IO;
using System.Text;
using FileHelpers;

namespace Implementationen
{
    /// <summary>
    /// Zerlegt eine CSV-Datei mit FileHelpers nach den Attributen der Satzklasse T. Die Datei wird
    /// als Windows-1252 gelesen; Ableitungen wählen in <see cref="_ErzeugeReader"/> eine andere
    /// Kodierung.
    /// </summary>
    public class CsvDateiZerleger<T> : ICsvDateiZerleger<T> where T : class
    {
        protected TextReader _Reader;

        /// <summary>
        /// Wirft eine Ausnahme, wenn die Datei fehlt oder eine Zeile nicht zur Satzklasse passt.
        /// </summary>
        public List<T> Zerlege(string dateiname)
        {
            _ErzeugeReader(dateiname);
            using (_Reader)
            {
                return new FileHelperEngine<T>().ReadStreamAsList(_Reader, -1);
            }
        }

        protected virtual void _ErzeugeReader(string dateiname)
        {
            _Reader = _ErzeugeStreamReader(dateiname, Encoding.GetEncoding(1252));
        }

        protected StreamReader _ErzeugeStreamReader(string dateiname, Encoding kodierung)
        {
            return new StreamReader(dateiname, kodierung);
        }
    }
}
