/*
 * Reads a PRI segment's price type and amount and stores the amount in the current price position.
 * Types AAA and AAB both set prip_ek_brutto, and AAE sets prip_vk_soll. Negative amounts and
 * unknown types throw InvalidDataException, which is not caught here.
 */
using System;
using System.Globalization;
using System.IO;
using GlobaleDefinitionen;


namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class PriWandler : PricatSegmentWandlerBasis
	{
		private string _PreisTyp;
		private Decimal _Preis;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();
			_SpeichereDenPreis();
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_PreisTyp = _Segment.ErmittleWert(_SegmentPositionen.PriPreisTyp.Gruppe, _SegmentPositionen.PriPreisTyp.Element);
			// A new NumberFormatInfo reads '.' as the decimal separator whatever the thread
			// culture is, so '12.50' becomes 12.50.
			_Preis = Convert.ToDecimal(_Segment.ErmittleWert(_SegmentPositionen.PriPreis.Gruppe, _SegmentPositionen.PriPreis.Element), new NumberFormatInfo());
		}

		private void _SpeichereDenPreis()
		{
			// The comparison value is 0.00 (scale 2), so 0 is allowed and only negative prices are
			// refused.
			if (_Preis < new Decimal(0, 0, 0, false, 2)) {
				throw new InvalidDataException("Ungültiger Preis im Pri-Segment : " + _Preis);
			}

			switch (_PreisTyp) {
				case "AAA":
					_Position.prip_ek_brutto = _Preis;
					_EdifactDaten.Tabellenfeld = nameof(Prip.prip_ek_brutto);
					break;
				case "AAB":
					_Position.prip_ek_brutto = _Preis;
					_EdifactDaten.Tabellenfeld = nameof(Prip.prip_ek_brutto);
					break;
				case "AAE":
					_Position.prip_vk_soll = _Preis;
					_EdifactDaten.Tabellenfeld = nameof(Prip.prip_vk_soll);
					break;
				default:
					throw new InvalidDataException(
							"Unbekannter Preis im Pri-Segment : " + _PreisTyp + " Segment: " + _Segment);
			}
		}
	}
}
