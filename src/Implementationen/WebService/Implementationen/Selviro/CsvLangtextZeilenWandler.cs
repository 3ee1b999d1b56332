/*
 * Converts parsed long-text CSV rows into Waob records, one per row that has an article number.
 * Each record takes both texts, a timestamp from a replaceable clock, and a combined text in which
 * the basic text and the warnings are HTML-escaped and joined. An exception during the loop is
 * stored in Fehler, and the records built up to that point are returned. Fehler is recreated on
 * each call, so callers read it after WandleAus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService.CsvImport;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.Implementationen.Selviro
{
    /// <summary>
    /// Klasse, welche für das Konvertieren der CSV-Datei in das FENNEBEX-interne Format benötigt wird.
    /// </summary>
    public class CsvLangtextZeilenWandler : ICsvLangtextZeilenWandler
    {
        /// <summary>
        /// Das aktuelle Datum zur Steuerung der DateTime.Now-Methode.
        /// </summary>
        internal Func<DateTime> _AktuellesDatum = () =>
        {
            // The default clock is the local system time; because the field is internal and
            // assignable, it can be replaced with a fixed time.
            return DateTime.Now;
        };

        /// <summary>
        /// Ruft das Fehlerobjekt ab oder legt dieses fest.
        /// </summary>
        public FehlerObjekt Fehler { get; set; }

        /// <summary>
        /// Wandelt die CSV-Liste in ein FENNEBEX-internes Format um.
        /// </summary>
        /// <param name="langtextListe">Die Langtextezeilen.</param>
        /// <returns>Das FENNEBEX-interne Format.</returns>
        public IList<Waob> WandleAus(IList<CsvLangtextZeile> langtextListe)
        {
            // Fehler is reset before the argument check, so errors from an earlier call are gone
            // even when this call throws.
            Fehler = new FehlerObjekt();
            // A null list and an empty list are treated the same and both throw
            // ArgumentNullException.
            if (langtextListe == null || !langtextListe.Any())
            {
                throw new ArgumentNullException("langtextListe");
            }

            var waobListe = new List<Waob>();
            try
            {
                foreach (var csvLangtextZeile in langtextListe)
                {
                    // Rows without an article number are skipped, as is a row whose value equals
                    // the column name, so a header line produces no record.
                    if(string.IsNullOrEmpty(csvLangtextZeile.SelviroArtikelnummer)
                        || csvLangtextZeile.SelviroArtikelnummer.Equals("SelviroArtikelnummer"))
                    {
                        continue;
                    }
                    // The clock is called once per row, so records in one list can carry slightly
                    // different edit times.
                    var waob = new Waob
                    {
                        waob_selviro_artnr = csvLangtextZeile.SelviroArtikelnummer,
                        waob_grunddatentext = csvLangtextZeile.Grunddatentext,
                        waob_warnhinweise = csvLangtextZeile.Warnhinweise,
                        waob_editdat = _AktuellesDatum()
                    };

                    waob.waob_text = _FuegeTexteZusammen(waob.waob_grunddatentext, waob.waob_warnhinweise);
                    waobListe.Add(waob);
                }

                return waobListe;
            }
            catch (Exception fehler)
            {
                // The failing row and all rows after it are missing from the returned list.
                Fehler.Add(fehler.Message);
            }

            return waobListe;
        }

        /// <summary>
        /// Fügt die Texte zusammen. Der Grundtext wird bevorzugt.
        /// </summary>
        /// <param name="grunddatentext">Der Grunddatentext.</param>
        /// <param name="warnhinweise">Die Warnhinweise.</param>
        /// <returns>Die Texte in einem String.</returns>
        private string _FuegeTexteZusammen(string grunddatentext, string warnhinweise)
        {
            // Whitespace-only texts count as missing. For example, "A & B" with warnings "C"
            // becomes "A &amp; B<br>C", and "A" with blank warnings becomes just "A".
            if (string.IsNullOrWhiteSpace(grunddatentext) && string.IsNullOrWhiteSpace(warnhinweise))
            {
                return string.Empty;
            }

            if (string.IsNullOrWhiteSpace(grunddatentext))
            {
                return _Prueftext(warnhinweise);
            }

            if (string.IsNullOrWhiteSpace(warnhinweise))
            {
                return _Prueftext(grunddatentext);
            }

            return _Prueftext(grunddatentext) + "<br>" + _Prueftext(warnhinweise);
        }

        /// <summary>
        /// Prüft den Text auf Sonderzeichen.
        /// </summary>
        /// <param name="text">Der zu prüfende Text.</param>
        /// <returns>Der Text mit HTML-Zeichen.</returns>
        private string _Prueftext(string text)
        {
            // The ampersand is replaced first. If it were replaced later, the entities produced by
            // the other replacements would be escaped again, turning "ä" into "&amp;auml;".
            text = text.Replace("&", "&amp;");
            text = text.Replace("<", "&lt;");
            text = text.Replace(">", "&gt;");
            text = text.Replace("®", "&reg;");
            text = text.Replace("©", "&copy;");
            text = text.Replace("£", "&pound;");
            text = text.Replace("¥", "&yen;");
            text = text.Replace("€", "&euro;");
            text = text.Replace("§", "&sect;");
            text = text.Replace("¢", "&cent;");
            text = text.Replace("«", "&laquo;");
            text = text.Replace("»", "&raquo;");
            text = text.Replace("°", "&deg;");
            text = text.Replace("¹", "&sup1;");
            text = text.Replace("²", "&sup2;");
            text = text.Replace("³", "&sup3;");
            text = text.Replace("¼", "&frac14;");
            text = text.Replace("½", "&frac12;");
            text = text.Replace("¾", "&frac34;");
            text = text.Replace("±", "&plusmn;");
            text = text.Replace("Ø", "&Oslash;");
            text = text.Replace("~", "&tilde;");
            text = text.Replace("^", "&circ;");
            text = text.Replace("ä", "&auml;");
            text = text.Replace("Ä", "&Auml;");
            text = text.Replace("ü", "&uuml;");
            text = text.Replace("Ü", "&Uuml;");
            text = text.Replace("ö", "&ouml;");
            text = text.Replace("Ö", "&Ouml;");
            text = text.Replace("ß", "&szlig;");
            // This runs after all escaping, so a doubled single quote becomes a plain double
            // quote. Double quotes already in the input are not escaped.
            text = text.Replace("''", "\"");
            return text;
        }
    }
}
