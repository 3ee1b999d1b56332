using ElvoNex.Implementationen.WebService.Implementationen.Selviro;
using FileHelpers;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
    /// <summary>
    ///     Datenstruktur der CSV-Zeilen
    /// </summary>
    [DelimitedRecord(";")]
    [IgnoreEmptyLines()]
    public class CsvLangtextZeile
    {
        #region Felder

        /// <summary>
        ///     Die Selviro-Artikelnummer.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string SelviroArtikelnummer;

        /// <summary>
        ///     Der Grunddatentext.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string Grunddatentext;

        /// <summary>
        ///     Der Warnhinweis.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string Warnhinweise;

        #endregion
    }
}
