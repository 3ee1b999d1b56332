/*
 * Builds a catalog header (Prik) from the envelope and header segments. Sender, receiver and
 * message id come from ENV; supplier and buyer GLN, catalog number and creation date come from
 * KOP. Format, message type and sales country are fixed values, and version and message code are
 * empty strings.
 */
using System;
using System.IO;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.FashionUnited
{
    public class PrikErzeuger : IPrikErzeuger
    {
        /// <summary>
        /// Delegate returning the current time. It is internal, so code in the same assembly can
        /// replace it.
        /// </summary>
        internal Func<DateTime> _AktuellesDatum = () => DateTime.Now;

        public global::GlobaleDefinitionen.Prik Erzeuge(EnvSegment envSegment, KopSegment kopSegment, string dateiname)
        {
            _PruefeUndUebernehmeParameter(envSegment, kopSegment);
            var prik = new global::GlobaleDefinitionen.Prik();
            prik.prik_format = "FU";
            // Only the file name is kept, without its directory.
            prik.prik_dateiname = Path.GetFileName(dateiname);
            prik.prik_ersteller = envSegment.SenderEan;
            prik.prik_empfaenger = envSegment.ReceiverEan;
            prik.prik_gln_lieferant = kopSegment.SupplierEan;
            prik.prik_gln_kunde = kopSegment.BuyerEan;
            prik.prik_nachrichtentyp = "pricat";
            prik.prik_katalognr = kopSegment.MessageNumber;
            prik.prik_erstelldatum = kopSegment.MessageDate;
            prik.prik_verkaufsland = "NL";
            prik.prik_nachrichtenid = envSegment.Ichref;
            prik.prik_version = string.Empty;
            prik.prik_nachrichtencode = string.Empty;
            // Marked as new, as PripErzeuger does for positions.
            prik.Status = ElementStatus.Neu;
            return prik;
        }

        /// <summary>
        /// Only checks its arguments and throws ArgumentNullException for a null segment; nothing
        /// is stored.
        /// </summary>
        private void _PruefeUndUebernehmeParameter(EnvSegment envSegment, KopSegment kopSegment)
        {
            if (envSegment == null)
            {
                throw new ArgumentNullException("envSegment");
            }
            if (kopSegment == null)
            {
                throw new ArgumentNullException("kopSegment");
            }
        }
    }
}
