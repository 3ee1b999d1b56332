/*
 * Turns parsed CSV price rows into Prip position records and gathers every problem in one
 * FehlerObjekt instead of stopping. ErstellePositionen checks the arguments, resets Positionen and
 * the shared error object, then maps each row with _ErstelleZeile. The field helpers truncate text
 * to column lengths, rewrite sizes and convert prices, VAT and season year, writing warnings and
 * parse errors into the same _Fehler. A row whose mapping throws is skipped and its message kept,
 * and the other rows are still processed. Callers read the records from Positionen after the call.
 */
namespace ElvoNex.Implementationen.WebService.CsvImport
{
    using System;
    using System.Collections.Generic;
    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.Extensions;
    using ElvoNex.Implementationen.Edifact;

    public class PositionsErsteller : IPositionsErsteller
    {
        /// <summary>
        /// Replaced with a new list on each call, so it holds only the positions of the latest
        /// ErstellePositionen run.
        /// </summary>
        public IList<Prip> Positionen { get; private set; }

        /// <summary>
        /// January 1 of the current year, used for all four delivery and order date fields of each
        /// position.
        /// </summary>
        private DateTime _Datum;

        /// <summary>
        /// Created per call and written by the field helpers while rows are mapped, so it has to
        /// exist before the first row is mapped.
        /// </summary>
        private FehlerObjekt _Fehler;

        public FehlerObjekt ErstellePositionen(ServerParameter serverParameter, IList<CsvPripZeile> zeilen)
        {
            this.Positionen = new List<Prip>();
            // Runs before _Fehler is reset; a null argument throws ArgumentNullException instead
            // of being reported in the returned error object.
            this._PruefeParameter(zeilen, serverParameter);
            this._Datum = new DateTime(DateTime.Now.Year, 1, 1);
            // lfdnr grows only when a position is added, so keys stay consecutive: if the second
            // of three rows throws, the other two get 0 and 1.
            var lfdnr = 0;
            this._Fehler = new FehlerObjekt();
            foreach (var zeile in zeilen)
            {
                try
                {
                    var position = this._ErstelleZeile(zeile, lfdnr, serverParameter.Editor);
                    if (position == null)
                    {
                        continue;
                    }

                    position.prip_mandant = serverParameter.Mandant;

                    this.Positionen.Add(position);
                    lfdnr++;
                }
                catch (Exception ex)
                {
                    // The failing row is dropped and its message appended; the loop continues with
                    // the next row.
                    this._Fehler.AddRange(new FehlerObjekt(ex.Message));
                }
            }

            return this._Fehler;
        }

        private Prip _ErstelleZeile(CsvPripZeile csvPripZeile, int lfdnr, short editor)
        {
            var prip = new Prip();
            // The key is the running index passed in from ErstellePositionen.
            prip.prip_key_prip = lfdnr;
            prip.prip_ean = this._KuerzeAuf(csvPripZeile.prip_ean, "prip_ean", 50);
            prip.prip_gln_hersteller = this._KuerzeAuf(csvPripZeile.prip_gln_hersteller, "prip_gln_hersteller", 50);
            prip.prip_herst_artnr = this._KuerzeAuf(csvPripZeile.prip_herst_artnr, "prip_herst_artnr", 35);
            prip.prip_qs_id = null;
            prip.prip_wgru_eas = this._KuerzeAuf(csvPripZeile.prip_wgru_eas, "prip_wgru_eas", 6);
            prip.prip_wgru_fedas = null;
            prip.prip_wgru_dtb = null;
            prip.prip_wgru_ble = null;
            prip.prip_wgru_text = null;
            prip.prip_fedas_groesse = null;
            prip.prip_fedas_gg = null;
            prip.prip_lief_artnr = this._KuerzeAuf(csvPripZeile.prip_lief_artnr, "prip_lief_artnr", 35);
            // Half sizes are rewritten before truncation, so the 50-character limit applies to the
            // rewritten text; "42½" becomes "42,5".
            prip.prip_lief_groesse = this._KuerzeAuf(this._WandelHalbeGroessen(csvPripZeile.prip_lief_groesse), "prip_lief_groesse", 50);
            prip.prip_eas_farbe = this._KuerzeAuf(csvPripZeile.prip_eas_farbe, "prip_eas_farbe", 30);
            prip.prip_lief_farbe = this._KuerzeAuf(csvPripZeile.prip_lief_farbe, "prip_lief_farbe", 30);
            prip.prip_lief_farbe_bez = this._KuerzeAuf(csvPripZeile.prip_lief_farbe_bez, "prip_lief_farbe_bez", 255);
            prip.prip_material_id = this._KuerzeAuf(csvPripZeile.prip_material_id, "prip_material_id", 15);
            prip.prip_lief_gg = this._KuerzeAuf(csvPripZeile.prip_lief_gg, "prip_lief_gg", 15);
            prip.prip_lief_material = this._KuerzeAuf(csvPripZeile.prip_lief_material, "prip_lief_material", 255);
            prip.prip_artikelname = this._KuerzeAuf(csvPripZeile.prip_artikelname, "prip_artikelname", 50);
            // The description is the only text field taken over without a length check.
            prip.prip_beschreibung = csvPripZeile.prip_beschreibung;
            prip.prip_marke = this._KuerzeAuf(csvPripZeile.prip_marke, "prip_marke", 50);
            prip.prip_bildname = this._KuerzeAuf(csvPripZeile.prip_bildname, "prip_bildname", 250);
            prip.prip_mindestbestellmenge = 0;
            prip.prip_bestelleinheit = false;
            prip.prip_nos_aktiv = false;
            prip.prip_vpe1 = 0;
            prip.prip_vpe2 = 0;
            prip.prip_vpe3 = 0;
            prip.prip_vpe4 = 0;
            prip.prip_vpe5 = 0;
            prip.prip_ursprungsland = "DE";
            prip.prip_nachlieferung = false;
            prip.prip_lieferbar_von = this._Datum;
            prip.prip_lieferbar_bis = this._Datum;
            prip.prip_bestellbar_von = this._Datum;
            prip.prip_bestellbar_bis = this._Datum;
            prip.prip_saison_info = this._KuerzeAuf(csvPripZeile.prip_saison_info, "prip_saison_info", 127);
            prip.prip_saison_parameter = this._KuerzeAuf(csvPripZeile.prip_saison_parameter, "prip_saison_parameter", 30);
            // The truncated season name is normalised, so a blank name or "STANDARD" is stored as
            // "STD".
            prip.prip_saison_name = this._PruefeAufStd(this._KuerzeAuf(csvPripZeile.prip_saison_name, "prip_saison_name", 30));
            // The year helper gets the raw season name, not the truncated and normalised value
            // assigned just above.
            prip.prip_saison_jahr = this._KonvertiereZuJahr(csvPripZeile.prip_saison_jahr, "prip_saison_jahr", csvPripZeile.prip_saison_name);
            prip.prip_anlagedatum = global::Implementationen.DatumsBereitsteller.Jetzt();
            prip.prip_editor = editor;
            prip.prip_editdat = global::Implementationen.DatumsBereitsteller.Jetzt();
            prip.prip_eveinheit = null;
            prip.prip_fakturiereinheit = false;
            prip.prip_ek_waer = this._KuerzeAuf(csvPripZeile.prip_ek_waer, "prip_ek_waer", 4);
            prip.prip_ek_brutto = this._KonvertiereZuDezimal(csvPripZeile.prip_ek_brutto, "prip_ek_brutto");
            prip.prip_vk_waer = this._KuerzeAuf(csvPripZeile.prip_vk_waer, "prip_vk_waer", 4);
            prip.prip_vk_soll = this._KonvertiereZuDezimal(csvPripZeile.prip_vk_soll, "prip_vk_soll");
            // VAT is parsed like the prices but also goes through a range check.
            prip.prip_mwst_proz = this._KonvertiereMwstProztZuDezimal(csvPripZeile.prip_mwst_proz, "prip_mwst_proz");
            prip.prip_aktion = null;
            prip.prip_lief_weite = this._KuerzeAuf(csvPripZeile.prip_lief_weite, "prip_lief_weite", 255);
            prip.prip_status = (sbyte)EdifactDateiStatus.Neu;
            prip.Status = ElementStatus.Neu;
            return prip;
        }

        private string _PruefeAufStd(string saisname)
        {
            // Equals is case-sensitive here, so "standard" is kept unchanged.
            if (string.IsNullOrWhiteSpace(saisname) || saisname.Equals("STANDARD"))
            {
                return "STD";
            }

            return saisname;
        }

        /// <summary>
        /// An explicit year column wins; only when it is blank or fails to parse (which also
        /// records an error) is the year taken from the season name.
        /// </summary>
        private short? _KonvertiereZuJahr(string wert, string feldname, string pripSaisonName)
        {
            var jahr = this._KonvertiereZuInt16Decimal(wert, feldname);
            if (jahr != null)
            {
                return jahr;
            }

            return this._ErmittelJahrAusSaisBez(feldname, pripSaisonName);
        }

        /// <summary>
        /// Traced examples: "STANDARD" or blank gives the current year; "HW 2023" gives text after
        /// the first space "2023", no slash, so 2023; "FS 24/25" gives "24/25", the part before the
        /// slash "24", then 2024; "Sommer" without a space gives null. Parse errors are recorded
        /// under feldname.
        /// </summary>
        private short? _ErmittelJahrAusSaisBez(string feldname, string pripSaisonName)
        {
            pripSaisonName = this._PruefeAufStd(pripSaisonName.Trim());
            if (pripSaisonName.Equals("STD"))
            {
                return (short)DateTime.Now.Year;
            }

            var nachStd = pripSaisonName.IndexOf(" ", StringComparison.Ordinal);
            if (nachStd < 0)
            {
                return null;
            }

            var ausschnitt = pripSaisonName.Substring(nachStd).Trim();
            nachStd = ausschnitt.Trim().IndexOf("/", StringComparison.Ordinal);
            if (nachStd < 0)
            {
                return this._KonvertiereZuInt16Decimal(ausschnitt, feldname);
            }

            var jahr = this._KonvertiereZuInt16Decimal(ausschnitt.Substring(0, nachStd).Replace("/", ""), feldname);
            // Values below 100 are moved into the 2000s, so 9 becomes 2009.
            if (jahr < 100 && jahr != null)
            {
                jahr = (short?)(jahr + 2000);
            }

            return jahr;
        }

        private string _WandelHalbeGroessen(string pripLiefGroesse)
        {
            if (string.IsNullOrWhiteSpace(pripLiefGroesse))
            {
                return pripLiefGroesse;
            }

            // Only the "½" character is replaced; other characters pass through as they are.
            return pripLiefGroesse.Replace("½", ",5");
        }

        /// <summary>
        /// Null or blank values come back unchanged and without a warning. A longer value adds a
        /// warning to _Fehler that shows the old and shortened text. The value is still returned,
        /// so the row is not rejected.
        /// </summary>
        private string _KuerzeAuf(string wert, string feldname, short laenge)
        {
            if (string.IsNullOrWhiteSpace(wert))
            {
                return wert;
            }

            if (wert.Length > laenge)
            {
                this._Fehler.Add(string.Format("Der Wert für das das Feld {0} ist zu lang und wird gekürtzt! {1} -> {2}", feldname, wert, wert.KuerzeAuf(laenge)), null);
            }

            return wert.KuerzeAuf(laenge);
        }

        private decimal? _KonvertiereZuDezimal(string wert, string feldname)
        {
            decimal? pripWert = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(wert))
                {
                    // Dots are turned into commas so that "12.50" parses under the comma-decimal
                    // culture de-DE. A failure adds an error and gives null.
                    pripWert = Convert.ToDecimal(wert.Replace(".", ","), System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
                }
            }
            catch (Exception ex)
            {
                this._ErstelleFellermeldung(feldname, ex);
            }

            return pripWert;
        }

        /// <summary>
        /// Keeps null and values whose absolute value is below 100. "19" stays 19, while "190" adds
        /// a warning and gives null, and the position is still created.
        /// </summary>
        private decimal? _KonvertiereMwstProztZuDezimal(string wert, string feldname)
        {
            var pripWert = this._KonvertiereZuDezimal(wert, feldname);
            if (pripWert == null || Math.Abs(pripWert.Value) < 100)
            {
                return pripWert;
            }

            this._Fehler.Add(string.Format("Der Wert für das das Feld {0} ist zu groß und wird auf Null gesetzt! {1}", feldname, wert), null);
            return null;
        }

        /// <summary>
        /// Uses Convert.ToInt16, so text that is not an integer or lies outside the short range
        /// adds an error and gives null.
        /// </summary>
        private short? _KonvertiereZuInt16Decimal(string wert, string feldname)
        {
            short? pripWert = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(wert))
                {
                    pripWert = Convert.ToInt16(wert);
                }
            }
            catch (Exception ex)
            {
                this._ErstelleFellermeldung(feldname, ex);
            }

            return pripWert;
        }

        /// <summary>
        /// Without a field name only the exception message is recorded; otherwise the field name is
        /// put in front of it.
        /// </summary>
        private void _ErstelleFellermeldung(string feldname, Exception ex)
        {
            if (string.IsNullOrWhiteSpace(feldname))
            {
                this._Fehler.AddRange(new FehlerObjekt(ex.Message));
                return;
            }

            var fehlermeldung = string.Format("Fehler beim prip erstellen für {0}. {1}", feldname, ex.Message);
            this._Fehler.AddRange(new FehlerObjekt(fehlermeldung));
        }

        private void _PruefeParameter(IList<CsvPripZeile> zeilen, ServerParameter serverParameter)
        {
            if (zeilen == null)
            {
                throw new ArgumentNullException("zeilen");
            }

            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
        }
    }
}
