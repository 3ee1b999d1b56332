/*
 * Reads the EAN and action code from a LIN segment, checks both, and stores them. While the
 * position has no sub-positions yet they go into the assortment; otherwise they go into the last
 * sub-position. The checks only log, so a short or missing EAN or an unknown action is still
 * stored.
 */
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class LinWandler : PricatSortSegmentWandlerBasis
	{
		private string _Ean;
		private string _Aktion;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();

			_SpeichereDieEan();
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_Ean = _Segment.ErmittleWert(_SegmentPositionen.LinEan.Gruppe, _SegmentPositionen.LinEan.Element);
			_Aktion = _Segment.ErmittleWert(_SegmentPositionen.LinAktion.Gruppe, _SegmentPositionen.LinAktion.Element);
		}

		private void _SpeichereDieEan()
		{
			_PruefeEan();
			_PruefeAktion();

			// With no sub-positions the LIN values describe the assortment. Once sub-positions
			// exist, they go to the newest one instead.
			if (_Position.Positionen == null || _Position.Positionen.Count == 0) {
				_SpeichereDieEanInSortiment();
				return;
			}

			_SpeichereDieEanInSortimentenPostionen();
		}

		private void _PruefeEan()
		{
			if (string.IsNullOrEmpty(_Ean)) {
				LogSchreiber.SchreibeLogEintrag(LogLevel.Hinweis,
						"keine Ean im Lin-Segment: " + _Segment, "XXX", "PricatImport");
				// A missing EAN is replaced, so an empty string rather than null is stored.
				_Ean = string.Empty;
				return;
			}

			// Shorter EANs are only noted, and the value is kept as read, so a 10-digit EAN is
			// stored unchanged.
			if (_Ean.Length < 11) {
				LogSchreiber.SchreibeLogEintrag(LogLevel.Hinweis,
						"Ean im Lin-Segment ist zu kurz: " + _Segment, "XXX", "PricatImport");
			}
		}

		private void _PruefeAktion()
		{
			if (Aktionen.IstGueltig(_Aktion)) {
				return;
			}

			LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Ungültige Aktion für prss/prsp: " + _Aktion, "XXX",
					"PricatSortImport");
		}

		private void _SpeichereDieEanInSortiment()
		{
			_Position.Sortiment.prss_aktion = _Aktion;
			_Position.Sortiment.prss_ean_sortiment = _Ean;
			_EdifactDaten.Tabellenfeld = nameof(Prss.prss_ean_sortiment);
		}

		private void _SpeichereDieEanInSortimentenPostionen()
		{
			Prsp position = _Position.Positionen[_Position.Positionen.Count - 1];
			position.prsp_aktion = _Aktion;
			position.prsp_ean_position = _Ean;
			_EdifactDaten.Tabellenfeld = nameof(Prsp.prsp_ean_position);
		}
	}
}
