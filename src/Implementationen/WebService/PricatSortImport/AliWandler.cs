/*
 * Reads the special-condition code from an ALI segment. Only code X1 changes data, setting
 * prss_keine_nachlieferung_bei_teillieferung on the current assortment to true. Codes 96E, 130 and
 * 92E are matched but do nothing, and any other code is ignored without error.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class AliWandler : PricatSortSegmentWandlerBasis
	{
		private const string _Nachlieferung = "X1";
		private const string _Verfuegbar = "96E";
		private const string _Ausgelistet = "130";
		private const string _Rabattiert = "92E";
		private string _ElementInhalt;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();
			_SpeichereSonderkondition();
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_ElementInhalt = _Segment.ErmittleWert(_SegmentPositionen.AliSonderkondition.Gruppe, _SegmentPositionen.AliSonderkondition.Element);
		}

		private void _SpeichereSonderkondition()
		{
			switch (_ElementInhalt) {
				case _Nachlieferung:
					_TrageNachlieferungEin();
					break;
				case _Verfuegbar:
					break;
				case _Ausgelistet:
					break;
				case _Rabattiert:
					break;
			}
		}

		private void _TrageNachlieferungEin()
		{
			// The flag is only set to true here. An assortment without an X1 segment keeps
			// whatever value it already had.
			_Position.Sortiment.prss_keine_nachlieferung_bei_teillieferung = true;
			_EdifactDaten.Tabellenfeld = nameof(Prss.prss_keine_nachlieferung_bei_teillieferung);
		}
	}
}
