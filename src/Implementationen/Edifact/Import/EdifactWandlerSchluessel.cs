using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Wählt den Schlüssel des Wandlers, den die Fabrik für einen Austausch erzeugt, nach dem, was
    /// der Austausch selbst sagt und die Wandler lesen.
    /// </summary>
    public static class EdifactWandlerSchluessel
    {
        private static readonly SegmentPositionen _Positionen = new SegmentPositionen();

        /// <summary>
        /// FunPricat für Nachrichten der Freigabe 01B (nur die FUN-Wandler lesen EANCOM 2002);
        /// VedPricat, wenn eine Selviro-Artikelnummer (PIA-Code SSS) vorkommt; sonst Ecc…, wenn der
        /// Dateiname mit Länderkennzeichen und "_" beginnt (dort liest der ECC-Wandler das
        /// Verkaufsland), oder Dcc…; mit "PricatSort", wenn ein LIN eine Unterzeile ist
        /// (Sortimentsposition).
        /// </summary>
        public static string Ermittle(IList<Segment> segmente, string dateiname)
        {
            if (_Hat(segmente, SegmentTyp.Unh, _Positionen.UnhVersion, "01B"))
                return "FunPricat";

            if (_Hat(segmente, SegmentTyp.Pia, _Positionen.PiaFeld1Code, "SSS"))
                return "VedPricat";

            string format = Regex.IsMatch(dateiname ?? string.Empty, "^[A-Za-z]{2}_") ? "Ecc" : "Dcc";
            return format + (_Hat(segmente, SegmentTyp.Lin, _Positionen.LinSortimentOderPosition, "1") ? "PricatSort" : "Pricat");
        }

        private static bool _Hat(IEnumerable<Segment> segmente, SegmentTyp typ, SegmentPosition position, string wert)
        {
            return segmente.Any(s => s.Typ == typ && s.ErmittleWert(position.Gruppe, position.Element) == wert);
        }
    }
}
