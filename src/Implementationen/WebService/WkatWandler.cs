/*
 * Copies the header (Prik) of a catalog message onto a Wkat catalog record, filling missing
 * validity and availability dates with defaults. It derives the origin code from the document name
 * or format. The record's status becomes Geaendert unless it is still Neu.
 */
using System;
using ElvoNex.Implementationen.Edifact.WebService;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class WkatWandler : IWkatWandler
    {
        /// <summary>
        /// Source of the current date for the date defaults; being internal, code in the same
        /// assembly can replace it.
        /// </summary>
        internal Func<DateTime> _AktuellesDatum = () => DateTime.Today;

        public void Wandle(ServerParameter parameter, Prik prik, Wkat wkat, DateTime editdat)
        {
            // The edit date comes from the caller, not from _AktuellesDatum.
            wkat.wkat_editdat = editdat;
            wkat.wkat_bemerkung = prik.prik_bemerkung;
            wkat.wkat_dateiname = prik.prik_dateiname;
            wkat.wkat_dokumentencode = prik.prik_dokumentencode;
            wkat.wkat_dokumentenname = prik.prik_dokumentenname;
            wkat.wkat_dokumentennummer = prik.prik_dokumentennummer;
            wkat.wkat_empfaenger = prik.prik_empfaenger;
            wkat.wkat_erstelldatum = prik.prik_erstelldatum;
            wkat.wkat_ersteller = prik.prik_ersteller;
            wkat.wkat_format = prik.prik_format;
            wkat.wkat_gln = prik.prik_gln_lieferant;
            wkat.wkat_gueltig_bis = prik.prik_gueltig_bis;
            wkat.wkat_gueltig_von = prik.prik_verfuegbar_von;
            wkat.wkat_katalogbez = prik.prik_kataloginfo ?? prik.prik_dokumentenname;
            wkat.wkat_katalognr = prik.prik_katalognr;
            wkat.wkat_nachrichtencode = prik.prik_nachrichtencode;
            wkat.wkat_nachrichtenid = prik.prik_nachrichtenid;
            wkat.wkat_nachrichtentyp = prik.prik_nachrichtentyp;
            wkat.wkat_partnerliste = prik.prik_partnerliste;
            wkat.wkat_ursprungsland = prik.prik_verkaufsland;
            wkat.wkat_verfuegbar_bis = prik.prik_verfuegbar_bis;
            wkat.wkat_verfuegbar_von = prik.prik_verfuegbar_von;
            wkat.wkat_verkaufsland = prik.prik_verkaufsland;
            wkat.wkat_version = prik.prik_version;
            // These four assignments override the earlier ones for the same fields, so the final
            // values come from here. A missing start date becomes _AktuellesDatum(), and a missing
            // end date becomes that date plus eight months. wkat_gueltig_von therefore ends up
            // from prik_gueltig_von, not from prik_verfuegbar_von as assigned above.
            wkat.wkat_verfuegbar_von = prik.prik_verfuegbar_von ?? _AktuellesDatum();
            wkat.wkat_verfuegbar_bis = prik.prik_verfuegbar_bis ?? _AktuellesDatum().AddMonths(8);
            wkat.wkat_gueltig_von = prik.prik_gueltig_von ?? _AktuellesDatum();
            wkat.wkat_gueltig_bis = prik.prik_gueltig_bis ?? _AktuellesDatum().AddMonths(8);
            wkat.wkat_herkunft = _ErmittleHerkunft(prik);

            wkat.wkat_IstSabu = prik.prik_IstSabu;
            wkat.wkat_gln_verband = prik.prik_gln_verband;
            wkat.wkat_key_kund = prik.prik_key_kund;
            wkat.wkat_key_ekat = prik.prik_key_import;
            wkat.wkat_ecc_catid = prik.prik_ecc_catid;
            wkat.wkat_kataloggruppe = prik.prik_kataloggruppe;
            // Any status other than Neu, including Gueltig, becomes Geaendert, so a record passed
            // through here is always treated as new or changed.
            wkat.Status = wkat.Status == ElementStatus.Neu ? wkat.Status : ElementStatus.Geaendert;
        }

        /// <summary>
        /// Returns Bte when the document name starts with "BTE" or the format is "BTE" in any case,
        /// otherwise Unbekannt.
        /// </summary>
        private short _ErmittleHerkunft(Prik prik)
        {
            // The name check is case-sensitive, unlike the format check. A document named "bte_x"
            // with format "EDI" yields Unbekannt, while the format "bte" yields Bte.
            if(!string.IsNullOrEmpty(prik.prik_dokumentenname) && prik.prik_dokumentenname.StartsWith("BTE"))
            {
                return (short) WkatHerkunft.Bte;
            }

            return prik.prik_format != null && prik.prik_format.ToUpper() == "BTE"
                       ? (short) WkatHerkunft.Bte
                       : (short) WkatHerkunft.Unbekannt;
        }
    }
}
