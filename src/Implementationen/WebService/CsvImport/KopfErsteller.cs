/*
 * Builds the header record (Prik) for an imported CSV price catalogue. Erstelle sets the reference
 * date and has _ErstelleKopf fill the header from the row's manufacturer GLN, the customer GLN and
 * the file name, then sets the client from the server parameters.
 */
namespace ElvoNex.Implementationen.WebService.CsvImport
{
    using System;
    using global::GlobaleDefinitionen;
    using ElvoNex.Implementationen.Edifact;

    public class KopfErsteller : IKopfErsteller
    {
        /// <summary>
        /// January 1 of the current year, shared by the catalogue number and all four availability
        /// and validity dates of the header.
        /// </summary>
        private DateTime _Datum;

        public Prik Erstelle(ServerParameter serverParameter, CsvPripZeile zeile, string kundenGln, string dateiname)
        {
            // Must be set before _ErstelleKopf runs, because that method reads it; a call made
            // during 2024 gives 2024-01-01 and a catalogue number ending in 2024.
            this._Datum = new DateTime(DateTime.Now.Year, 1, 1);
            var kopf = this._ErstelleKopf(zeile, kundenGln, dateiname, serverParameter.Editor);
            kopf.prik_mandant = serverParameter.Mandant;
            return kopf;
        }

        private Prik _ErstelleKopf(CsvPripZeile zeile, string kundenGln, string dateiname, short editor)
        {
            var kopf = new Prik();
            kopf.Status = ElementStatus.Neu;
            kopf.prik_gln_kunde = kundenGln;
            kopf.prik_katalognr = string.Format("Sonnfeld {0}", this._Datum.Year);
            kopf.prik_gln_hersteller = zeile.prip_gln_hersteller;
            kopf.prik_format = "DCC";
            kopf.prik_dateiname = dateiname;
            // The customer GLN is stored both as customer and as creator of the catalogue.
            kopf.prik_ersteller = kundenGln;
            kopf.prik_empfaenger = string.Empty;
            kopf.prik_erstelldatum = global::Implementationen.DatumsBereitsteller.Jetzt();
            kopf.prik_nachrichtentyp = "IPOS";
            kopf.prik_nachrichtenid = string.Empty;
            kopf.prik_nachrichtencode = string.Empty;
            kopf.prik_version = string.Empty;
            kopf.prik_status_verarbeitung = (byte)EdifactDateiStatus.Neu;
            kopf.prik_verfuegbar_von = this._Datum;
            kopf.prik_verfuegbar_bis = this._Datum;
            kopf.prik_gueltig_von = this._Datum;
            kopf.prik_gueltig_bis = this._Datum;
            kopf.prik_manuelle_artikel = false;
            kopf.prik_verkaufsland = "DE";
            kopf.prik_anlagedatum = global::Implementationen.DatumsBereitsteller.Jetzt();
            kopf.prik_editdat = global::Implementationen.DatumsBereitsteller.Jetzt();
            kopf.prik_editor = editor;
            kopf.prik_status = 0;
            return kopf;
        }
    }
}
