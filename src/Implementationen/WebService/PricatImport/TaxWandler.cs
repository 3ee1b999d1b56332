/*
 * Reads the VAT percentage from a TAX segment and stores it according to what is being converted.
 * While the header is converted, it goes into the shared EDIFACT data; otherwise it goes into the
 * current position's prip_mwst_proz.
 */
using System;
using System.Globalization;
using GlobaleDefinitionen;


namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class TaxWandler : PricatSegmentWandlerBasis
	{
		private Decimal _MwStProzent;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();
			_SpeichereDieMwStProzent();
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_MwStProzent = Convert.ToDecimal(_Segment.ErmittleWert(
					_SegmentPositionen.TaxMwStProzent.Gruppe, _SegmentPositionen.TaxMwStProzent.Element), new NumberFormatInfo());
		}

		private void _SpeichereDieMwStProzent()
		{
			// Only the position path records Tabellenfeld; the header path leaves it as it was.
			if (_EdifactDaten.KopfWirdGewandelt) {
				_TragDieMwStProzentImKopfEin();
				return;
			}

			_TragDieMwStProzentInDerPositionEin();
		}

		private void _TragDieMwStProzentImKopfEin()
		{
			_EdifactDaten.MwStProzent = _MwStProzent;

		}

		private void _TragDieMwStProzentInDerPositionEin()
		{
			_Position.prip_mwst_proz = _MwStProzent;
			_EdifactDaten.Tabellenfeld = nameof(Prip.prip_mwst_proz);
		}
	}
}
