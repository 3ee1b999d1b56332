/*
 * Reads a whole file with a FileHelpers MultiRecordEngine that knows four segment types. It picks
 * each line's type through _SegmentTypSelector and returns the parsed records in file order as an
 * object array.
 */
using System;
using ElvoNex.Implementationen.Edifact.Import;
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    internal class SegmentImportierer : ISegmentImportierer
    {
        public object[] ImportiereSegmente(string dateiname)
        {
            var engine = new MultiRecordEngine(typeof(EnvSegment), typeof(KopSegment), typeof(SetSegment), typeof(LinSegment));
            engine.RecordSelector = _SegmentTypSelector;

            return engine.ReadFile(dateiname);
        }

        /// <summary>
        /// Selektiert anhand des übergebenen Stringinhaltes den übergebenen Typ.
        /// </summary>
        /// <param name="engine">MultiRecordEngine</param>
        /// <param name="record">Die Zeile die selektiert wird.</param>
        /// <returns>Den Typ der Zeile</returns>
        private static Type _SegmentTypSelector(MultiRecordEngine engine, string record)
        {
            // Returning null tells the engine to skip the line, so empty lines produce no record.
            if (String.IsNullOrEmpty(record))
            {
                return null;
            }

            // Characters 1 to 3 are taken, skipping the leading quote of the quoted id field, so a
            // line starting with "LIN" yields LIN. A non-empty line shorter than four characters
            // makes Substring throw.
            switch (record.Substring(1, 3))
            {
                case "ENV":
                    return typeof(EnvSegment);
                case "KOP":
                    return typeof(KopSegment);
                case "SET":
                    return typeof(SetSegment);
                case "LIN":
                    return typeof(LinSegment);
            }

            // An unknown id aborts reading the whole file.
            throw new NotSupportedException("Unbekanntes Segment");
        }
    }
}
