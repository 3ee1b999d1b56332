using FileHelpers;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Eine Zeile der Datei der Kunden-EkSets (TCUSTEKSET_DCC.csv), ohne Kopfzeile: GLN des
    /// Lieferanten;GLN der Filiale;Mitgliedsnummer;EkSet;Typ. Der Import schreibt seinen eigenen Typ.
    /// </summary>
    [DelimitedRecord(";")]
    [IgnoreEmptyLines()]
    public class EkSetKundenDatenImport
    {
        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string GlnLieferant;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string GlnFiliale;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string MitgliedsNr;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string EkSet;

        [FieldQuoted(QuoteMode.OptionalForBoth)]
        [FieldTrim(TrimMode.Both)]
        public string Typ;
    }
}
