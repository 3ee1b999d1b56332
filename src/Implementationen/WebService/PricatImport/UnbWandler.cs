/*
 * Fills the header from the UNB segment: sender, recipient, and a creation timestamp built by
 * Datumskonvertierung from the separate date and time elements. The three steps write independent
 * fields. Tabellenfeld is set only after the date, which is the last step.
 */
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class UnbWandler : PricatSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
			_BestimmeDenErsteller();
			_BestimmeDenEmpfaenger();
			_BestimmeDasErstelldatum();
		}

		private void _BestimmeDenErsteller()
		{
			_Kopf.prik_ersteller = _Segment.ErmittleWert(_SegmentPositionen.UnbErsteller.Gruppe, _SegmentPositionen.UnbErsteller.Element);
		}

		private void _BestimmeDenEmpfaenger()
		{
			_Kopf.prik_empfaenger = _Segment.ErmittleWert(_SegmentPositionen.UnbEmpfaenger.Gruppe, _SegmentPositionen.UnbEmpfaenger.Element);
		}

		private void _BestimmeDasErstelldatum()
		{
			var datum = _Segment.ErmittleWert(_SegmentPositionen.UnbErstellDatum.Gruppe, _SegmentPositionen.UnbErstellDatum.Element);
			var zeit = _Segment.ErmittleWert(_SegmentPositionen.UnbErstellZeit.Gruppe, _SegmentPositionen.UnbErstellZeit.Element);

			// Date and time are passed together, so the header holds one combined value rather
			// than two strings.
			_Kopf.prik_erstelldatum = Datumskonvertierung.Konvertiere(datum, zeit);
			_EdifactDaten.Tabellenfeld = nameof(Prik.prik_erstelldatum);
		}
	}
}
