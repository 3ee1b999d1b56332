using System;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Ein Segment einer EDIFACT-Nachricht, zerlegt in Datenelemente (Gruppen) und deren Komponenten.
    /// </summary>
    public class Segment
    {
        private readonly string _Text;
        private readonly IList<IList<string>> _Gruppen;

        /// <param name="text">Der Text des Segments ohne Endezeichen, Freigabezeichen eingeschlossen.</param>
        /// <param name="gruppen">Die Datenelemente mit ihren Komponenten; Gruppe 0 ist das Kennzeichen.</param>
        public Segment(string text, IList<IList<string>> gruppen)
        {
            _Text = text;
            _Gruppen = gruppen;
            Typ = _ErmittleTyp(ErmittleWert(0, 0));
        }

        public SegmentTyp Typ { get; private set; }

        /// <summary>
        /// Der Wert der Komponente <paramref name="element"/> im Datenelement <paramref name="gruppe"/>;
        /// null, wenn es sie nicht gibt oder sie leer ist.
        /// </summary>
        public string ErmittleWert(int gruppe, int element)
        {
            if (gruppe < 0 || gruppe >= _Gruppen.Count || element < 0 || element >= _Gruppen[gruppe].Count)
                return null;

            var wert = _Gruppen[gruppe][element];
            return string.IsNullOrEmpty(wert) ? null : wert;
        }

        /// <summary>Der Text des Segments, wie er in der Datei steht, ohne Endezeichen.</summary>
        public override string ToString()
        {
            return _Text;
        }

        private static SegmentTyp _ErmittleTyp(string kennzeichen)
        {
            SegmentTyp typ;
            // Only three-letter tags are looked up, so a number never parses as an enum value.
            return kennzeichen != null && kennzeichen.Length == 3 && Enum.TryParse(kennzeichen, true, out typ)
                ? typ
                : SegmentTyp.Unbekannt;
        }
    }
}
