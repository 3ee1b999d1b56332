/*
 * Reads the segment count from the UNT trailer segment and stores it in the EDIFACT data.
 */
using ElvoNex.GlobaleDefinitionen.Edi;
using System.IO;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class UntWandler : PricatSortSegmentWandlerBasis
    {
        private int _AnzahlSegmente;

        protected override void _LiesDieWerteAusDemSegment()
        {
            _LiesDieAnzahlDerSegmenteAusDemSegmentAus();
            _SpeichereDieAnzahlDerSegmenteInDerOrdRsp();
        }

        private void _LiesDieAnzahlDerSegmenteAusDemSegmentAus()
        {
            string anzahlStr = _Segment.ErmittleWert(
                _SegmentPositionen.UntAnzahlSegmente.Gruppe,
                _SegmentPositionen.UntAnzahlSegmente.Element);
            // The TryParse result is not checked, so an empty or non-numeric value yields 0. That
            // 0 passes the check below and is stored.
            int.TryParse(anzahlStr, out _AnzahlSegmente);
        }

        private void _SpeichereDieAnzahlDerSegmenteInDerOrdRsp()
        {
            // Only a negative count such as "-3" is rejected. The stored -1 marks the error before
            // the exception leaves this converter, since nothing here catches it.
            if (_AnzahlSegmente < 0)
            {
                _EdifactDaten.AnzahlSegmente = -1;
                throw new InvalidDataException("SegmentAnzahl im Unt-Segment ist fehlerhaft : " + _AnzahlSegmente);
            }
            _EdifactDaten.AnzahlSegmente = _AnzahlSegmente;
        }
    }
}
