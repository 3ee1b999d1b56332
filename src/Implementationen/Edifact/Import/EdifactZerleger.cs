/*
 * Splits an interchange text into Segment objects, each holding its raw text and its data elements
 * broken into components. The service characters come from a leading UNA or from the defaults. A
 * single pass over the characters fills the current component, group and raw text until the
 * segment terminator closes the segment.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Zerlegt einen EDIFACT-Austausch in Segmente nach ISO 9735: die Trennzeichen stehen im
    /// UNA-Segment oder sind die Vorgaben <c>:+.? '</c>; das Freigabezeichen nimmt dem folgenden
    /// Zeichen seine Bedeutung; Zeilenumbrüche zwischen den Segmenten zählen nicht.
    /// </summary>
    public static class EdifactZerleger
    {
        /// <summary>
        /// The order is as in UNA: component, data element, decimal mark, release, reserved,
        /// terminator. Only indexes 0, 1, 3 and 5 are read below.
        /// </summary>
        private const string _Vorgaben = ":+.? '";

        /// <summary>
        /// Die Segmente des Texts, ein UNA-Segment unzerlegt am Anfang. Ein Text, der nicht mit einem
        /// Segmentendezeichen schließt, wirft eine <see cref="InvalidDataException"/>.
        /// </summary>
        public static IList<Segment> Zerlege(string text)
        {
            var segmente = new List<Segment>();
            int start = 0;
            while (start < text.Length && _IstZeilenumbruch(text[start]))
                start++;

            string zeichen = _Vorgaben;
            // UNA needs all nine characters, for example UNA:+.? ' ; a shorter text keeps the
            // defaults.
            if (string.CompareOrdinal(text, start, "UNA", 0, 3) == 0 && text.Length >= start + 9)
            {
                zeichen = text.Substring(start + 3, 6);
                // Stored without its terminator as a single group "UNA", so its type is Una and
                // its service characters are not split.
                segmente.Add(new Segment(text.Substring(start, 8), new List<IList<string>> { new List<string> { "UNA" } }));
                start += 9;
            }

            char komponente = zeichen[0], gruppe = zeichen[1], freigabe = zeichen[3], ende = zeichen[5];
            var roh = new StringBuilder();
            var wert = new StringBuilder();
            var gruppen = new List<IList<string>>();
            var komponenten = new List<string>();

            for (int i = start; i < text.Length; i++)
            {
                char c = text[i];
                // Line breaks are dropped only at the start of a segment; inside a segment they
                // stay part of the data.
                if (roh.Length == 0 && _IstZeilenumbruch(c))
                    continue;

                roh.Append(c);
                // With ? as the release character, ?+ puts a literal + into the value. A release
                // as the very last character is treated as an ordinary character.
                if (c == freigabe && i + 1 < text.Length)
                {
                    roh.Append(text[++i]);
                    wert.Append(text[i]);
                }
                else if (c == komponente)
                {
                    komponenten.Add(wert.ToString());
                    wert.Clear();
                }
                else if (c == gruppe || c == ende)
                {
                    komponenten.Add(wert.ToString());
                    wert.Clear();
                    gruppen.Add(komponenten);
                    komponenten = new List<string>();
                    if (c != ende)
                        continue;

                    // The raw text loses the terminator just appended, for example LIN+1 from
                    // LIN+1'.
                    segmente.Add(new Segment(roh.ToString(0, roh.Length - 1), gruppen));
                    roh.Clear();
                    gruppen = new List<IList<string>>();
                }
                else
                {
                    wert.Append(c);
                }
            }

            // Leftover blanks are accepted; anything else is a segment without a terminator.
            if (roh.ToString().Trim().Length > 0)
                throw new InvalidDataException("Segment ohne Endezeichen am Ende der Datei: " + roh);

            return segmente;
        }

        private static bool _IstZeilenumbruch(char c)
        {
            return c == '\r' || c == '\n';
        }
    }
}
