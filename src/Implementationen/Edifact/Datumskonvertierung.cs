using System;
using System.Globalization;
using System.IO;

namespace ElvoNex.Implementationen.Edifact
{
    /// <summary>
    /// Wandelt Datumswerte aus EDIFACT-Segmenten nach ihrem Formatcode (2379) und das Datum des
    /// UNB-Segments.
    /// </summary>
    public static class Datumskonvertierung
    {
        /// <summary>
        /// Formate 102 (JJJJMMTT), 203 (JJJJMMTTSSMM) und 718 (JJJJMMTT-JJJJMMTT, ergibt den Anfang;
        /// ein einzelnes Datum wird auch angenommen). Jedes andere Format wirft.
        /// </summary>
        public static DateTime Konvertiere(string wert, int format)
        {
            switch (format)
            {
                case 102:
                    return _Lies(wert, "yyyyMMdd");
                case 203:
                    return _Lies(wert, "yyyyMMddHHmm");
                case 718:
                    return _Lies(wert == null ? null : wert.Split('-')[0], "yyyyMMdd");
                default:
                    throw new InvalidDataException("Datumsformat " + format + " wird nicht unterstützt: " + wert);
            }
        }

        /// <summary>
        /// Datum und Zeit des UNB-Segments: Datum JJMMTT (Syntax 3) oder JJJJMMTT (Syntax 4), Zeit SSMM.
        /// </summary>
        public static DateTime Konvertiere(string datum, string zeit)
        {
            return _Lies(datum + zeit, datum != null && datum.Length == 8 ? "yyyyMMddHHmm" : "yyMMddHHmm");
        }

        private static DateTime _Lies(string wert, string format)
        {
            return DateTime.ParseExact(wert ?? string.Empty, format, CultureInfo.InvariantCulture);
        }
    }
}
