/*
 * Reads the segment count from a UNT segment into the shared EDIFACT data.
 */
using System.IO;


namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class UntWandler : PricatSegmentWandlerBasis
	{
		private int _AnzahlSegmente;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieAnzahlDerSegmenteAusDemSegmentAus();
			_SpeichereDieAnzahlDerSegmenteInDerOrdRsp();
		}

		private void _LiesDieAnzahlDerSegmenteAusDemSegmentAus()
		{
			var anzahl = _Segment.ErmittleWert(_SegmentPositionen.UntAnzahlSegmente.Gruppe, _SegmentPositionen.UntAnzahlSegmente.Element);
			// A missing or non-numeric count fails TryParse, leaves 0 and is stored as 0 without
			// error.
			int.TryParse(anzahl, out _AnzahlSegmente);
		}

		private void _SpeichereDieAnzahlDerSegmenteInDerOrdRsp()
		{
			if (_AnzahlSegmente < 0) {
				// The shared data holds -1, not the rejected value, when the exception leaves this
				// method.
				_EdifactDaten.AnzahlSegmente = -1;
				throw new InvalidDataException("SegmentAnzahl im Unt-Segment ist fehlerhaft : " + _AnzahlSegmente);
			}
			_EdifactDaten.AnzahlSegmente = _AnzahlSegmente;
		}
	}
}
