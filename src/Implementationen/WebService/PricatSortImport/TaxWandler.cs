/*
 * Reads the VAT percentage from a TAX segment. The value is stored in the header while the header
 * is being converted; at position level it is only logged as ignored. Parse errors are not caught
 * here and propagate to the caller.
 */
using ElvoNex.GlobaleDefinitionen.Edi;
using System;
using System.Globalization;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class TaxWandler : PricatSortSegmentWandlerBasis
    {
        private decimal _MwStProzent;

        protected override void _LiesDieWerteAusDemSegment()
        {
            _LiesDieBenoetigtenWerteAusDemSegment();
            _SpeichereDieMwStProzent();
        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            // A null value becomes 0. With the empty NumberFormatInfo, "19.00" gives 19.00, while
            // "19,00" is read as 1900 because the comma is the group separator.
            _MwStProzent = Convert.ToDecimal(_Segment.ErmittleWert(
                _SegmentPositionen.TaxMwStProzent.Gruppe,
                _SegmentPositionen.TaxMwStProzent.Element),
                 new NumberFormatInfo()); // de-DE nicht noetig
        }

        private void _SpeichereDieMwStProzent()
        {
            // KopfWirdGewandelt chooses the target; in the header case the return skips the
            // position branch.
            if (_EdifactDaten.KopfWirdGewandelt)
            {
                _TragDieMwStProzentImKopfEin();
                return;
            }
            _TragDieMwStProzentInDerPositionEin();
        }

        private void _TragDieMwStProzentImKopfEin()
        {
            _Kopf.prsk_mwst_proz = _MwStProzent;
        }

        private void _TragDieMwStProzentInDerPositionEin()
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Warning,
                "Das Schreiben der Mehrwertsteuer in die Position wird beim PricatSortImport ignoriert.",
                null, "PricatSortImport");
        }
    }
}
