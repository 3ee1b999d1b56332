/*
 * FileHelpers record for one semicolon-separated line; the order of the fields below is the order
 * of the columns.
 */
using FileHelpers;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Eine Zeile der Datei der Artikel-EkSets (TARTEKSET_DCC.csv), ohne Kopfzeile:
    /// GLN des Lieferanten;Katalognummer;Artikelnummer;EkSet.
    /// </summary>
    [DelimitedRecord(";")]
    [IgnoreEmptyLines()]
    public class EkSetArtikelDatenImport
    {
        /// <summary>
        /// Each field may be in quotes or not, and surrounding spaces are trimmed, so " 4012" and
        /// "4012" read the same.
        /// </summary>
        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string GlnLieferant;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string KatalogNr;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string ArtikelNr;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string EkSet;
    }
}
