/*
 * Reads the currency from a CUX segment and attaches it to whatever price the previous segment
 * wrote, as recorded in Tabellenfeld. While the header is converted, the currency goes into the
 * shared EDIFACT data. Otherwise it goes to the assortment when the position has no sub-positions
 * yet, or else to the last sub-position. After writing, Tabellenfeld names the currency field, so
 * a second CUX right after the first finds no price and throws.
 */
using System.IO;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class CuxWandler : PricatSortSegmentWandlerBasis
	{
		private string _Waehrung;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();
			_SpeichereDieWaehrungInDerPrsp();
		}

		private void _SpeichereDieWaehrungInDerPrsp()
		{
			// A missing currency is logged and the segment skipped without an exception, leaving
			// Tabellenfeld unchanged.
			if (string.IsNullOrEmpty(_Waehrung)) {
				LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, "Währung im Cux-Segment nicht vorhanden : " + _Segment, null,
						"PricatSortimport");
				return;
			}

			if (_EdifactDaten.KopfWirdGewandelt) {
				_TragDieWaehrungImKopfEin();
				return;
			}

			_TragDieWaehrungInDemSortimentUndPositionenDesSortimentesEin();
		}

		private void _TragDieWaehrungInDemSortimentUndPositionenDesSortimentesEin()
		{
			if (_Position.Positionen == null || _Position.Positionen.Count == 0) {
				_SpeichereDieWaehrungInSortiment();
				return;
			}

			_SpeichereDieWaehrungInSortimentenPostionen();
		}

		private void _SpeichereDieWaehrungInSortimentenPostionen()
		{
			// Only a preceding prsp_ek_brutto is accepted, and the currency goes to the newest
			// sub-position.
			switch (_EdifactDaten.Tabellenfeld) {
				case "prsp_ek_brutto":
					Prsp position = _Position.Positionen[_Position.Positionen.Count - 1];
					position.prsp_ek_waer = _Waehrung;
					_EdifactDaten.Tabellenfeld = nameof(Prsp.prsp_ek_waer);
					break;
				default:
					throw new InvalidDataException("Währung im Cux-Segment kann nicht zugeordnet werden : " + _EdifactDaten.Tabellenfeld +
					                               " " + _Segment);
			}
		}

		private void _SpeichereDieWaehrungInSortiment()
		{
			switch (_EdifactDaten.Tabellenfeld) {
				// Only a preceding prss_ek_brutto_gesamt is accepted here; any other last field
				// throws.
				case nameof(Prss.prss_ek_brutto_gesamt):
					_Position.Sortiment.prss_ek_waer = _Waehrung;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_ek_waer);
					break;
				default:
					throw new InvalidDataException("Währung im Cux-Segment kann nicht zugeordnet werden : " + _EdifactDaten.Tabellenfeld +
					                               " " + _Segment);
			}
		}

		private void _TragDieWaehrungImKopfEin()
		{
			_EdifactDaten.Waehrung = _Waehrung;
		}


		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_Waehrung = _Segment.ErmittleWert(_SegmentPositionen.CuxWaehrung.Gruppe, _SegmentPositionen.CuxWaehrung.Element);
		}
	}
}
