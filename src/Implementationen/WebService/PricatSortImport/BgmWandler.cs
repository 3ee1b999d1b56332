/*
 * Copies document code, document name, document number and message function from the BGM segment
 * into the four matching prsk header fields.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class BgmWandler : PricatSortSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
			_BestimmeDenDokumentenCode();
			_BestimmeDenDokumentenName();
			_BestimmeDieDokumentenNummer();
			_BestimmeDieNachrichtenfunktion();
		}

		private void _BestimmeDenDokumentenCode()
		{
			_Kopf.prsk_dokumentencode = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenCode.Gruppe, _SegmentPositionen.BgmDokumentenCode.Element);
		}

		private void _BestimmeDenDokumentenName()
		{
			_Kopf.prsk_dokumentenname = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenName.Gruppe, _SegmentPositionen.BgmDokumentenName.Element);
		}

		private void _BestimmeDieDokumentenNummer()
		{
			_Kopf.prsk_dokumentennummer = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenNummer.Gruppe, _SegmentPositionen.BgmDokumentenNummer.Element);
		}

		private void _BestimmeDieNachrichtenfunktion()
		{
			_Kopf.prsk_nachrichtencode = _Segment.ErmittleWert(_SegmentPositionen.BgmNachrichtenFunktion.Gruppe, _SegmentPositionen.BgmNachrichtenFunktion.Element);
			// Tabellenfeld is set only after the last of the four fields, and as a literal string
			// rather than by nameof. Renaming prsk_nachrichtencode therefore needs this string
			// changed too.
			_EdifactDaten.Tabellenfeld = "prsk_nachrichtencode";
		}
	}
}
