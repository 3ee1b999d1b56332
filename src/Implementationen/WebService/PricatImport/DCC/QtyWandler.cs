/*
 * Reads a QTY segment's type and quantity, validates both, and writes the quantity into the
 * current price position. Type 53 sets the minimum order quantity, and type 164 fills the next
 * free packaging-unit slot. Reading, checking and storing run in that order inside one try block,
 * so an invalid segment is logged as an error and skipped instead of stopping the import. Type 52
 * passes the check but matches no storing case, so it changes nothing.
 */
using System;
using System.Globalization;
using System.IO;


namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
	public class QtyWandler : PricatSegmentWandlerBasis
	{
		private const string _QtyMbm = "53";
		private const string _QtyVpe = "164";
		private const string _QtyPackungsinhalt = "52";
		/// <summary>
		/// Raw type code and quantity text as read from the segment. _MengeAlsDecimal holds the
		/// quantity only after _PruefeDieMengeDesSegments has parsed it.
		/// </summary>
		private string _Typ;
		private string _Menge;
		private Decimal _MengeAlsDecimal;

		protected override void _LiesDieWerteAusDemSegment()
		{
			try {
				_LiesDieBenoetigtenWerteAusDemSegment();
				_PruefeDieDatenDesSegments();
				_SpeichereDieMengeInDerPrip();
			} catch (Exception ex) {
				LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, ex.Message, null, "Pricatimport", ex);
			}
		}

		private void _SpeichereDieMengeInDerPrip()
		{
			switch (_Typ) {
				case _QtyMbm:
					_SpeichereMindestbestellmenge();
					break;
				case _QtyVpe:
					_SpeichereVerpackungseinheit();
					break;
			}
		}

		private void _SpeichereVerpackungseinheit()
		{
			// Slots are filled in order from vpe1 to vpe5, and a slot counts as free while it is
			// 0. With three 164 segments for one position, the values land in vpe1, vpe2 and vpe3.
			// A quantity of 0 leaves its slot at 0, so the next packaging unit is written into the
			// same slot.
			if (_Position.prip_vpe1 == 0) {
				_Position.prip_vpe1 = _MengeAlsDecimal;
				_EdifactDaten.Tabellenfeld = "prip_vpe1";
				return;
			}

			if (_Position.prip_vpe2 == 0) {
				_Position.prip_vpe2 = _MengeAlsDecimal;
				_EdifactDaten.Tabellenfeld = "prip_vpe2";
				return;
			}

			if (_Position.prip_vpe3 == 0) {
				_Position.prip_vpe3 = _MengeAlsDecimal;
				_EdifactDaten.Tabellenfeld = "prip_vpe3";
				return;
			}

			if (_Position.prip_vpe4 == 0) {
				_Position.prip_vpe4 = _MengeAlsDecimal;
				_EdifactDaten.Tabellenfeld = "prip_vpe4";
				return;
			}

			if (_Position.prip_vpe5 == 0) {
				_Position.prip_vpe5 = _MengeAlsDecimal;
				_EdifactDaten.Tabellenfeld = "prip_vpe5";
				return;
			}

			// A sixth packaging unit is logged and dropped, and the position keeps the first five.
			LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, "Es werden nur 5 Verpackungseinheiten unterstützt: " + _Segment, null,
					"Pricatimport");
		}

		private void _SpeichereMindestbestellmenge()
		{
			_Position.prip_mindestbestellmenge = _MengeAlsDecimal;
			_EdifactDaten.Tabellenfeld = "prip_mindestbestellmenge";
		}

		private void _PruefeDieDatenDesSegments()
		{
			// The type is checked first, so a missing or unknown type is reported as such rather
			// than as a bad quantity.
			_PruefeDenTypDesSegments();
			_PruefeDieMengeDesSegments();
		}

		private void _PruefeDieMengeDesSegments()
		{
			if (string.IsNullOrEmpty(_Menge)) {
				throw new InvalidDataException(_Typ == _QtyMbm
						? "Mindestbestellmenge nicht vorhanden im Qty-Segment : " + _Segment
						: "Verpackungseinheit nicht vorhanden im Qty-Segment : " + _Segment);
			}

			// TryParse uses the invariant culture, like the PRI and TAX converters.
			if (!Decimal.TryParse(_Menge, NumberStyles.Number, CultureInfo.InvariantCulture, out _MengeAlsDecimal)) {
				// Only unparsable text reaches this point. With NumberStyles.Number and the
				// invariant culture, '1,000.5' still parses as 1000.5.
				throw new InvalidDataException(_Typ == _QtyMbm
						? "Mindestbestellmenge fehlerhaft im Qty-Segment : " + _Segment
						: "Verpackungseinheit fehlerhaft im Qty-Segment : " + _Segment);
			}

			// Negative quantities are rejected, while 0 passes and is stored.
			if (_MengeAlsDecimal < 0) {
				throw new InvalidDataException(_Typ == _QtyMbm
						? "Mindestbestellmenge fehlerhaft im Qty-Segment : " + _Segment
						: "Verpackungseinheit fehlerhaft im Qty-Segment : " + _Segment);
			}
		}

		private void _PruefeDenTypDesSegments()
		{
			if (string.IsNullOrEmpty(_Typ)) {
				throw new InvalidDataException("Typ nicht vorhanden im Qty-Segment : " + _Segment);
			}

			if (_Typ != _QtyMbm && _Typ != _QtyVpe && _Typ != _QtyPackungsinhalt) {
				throw new InvalidDataException(
						"Unbekannter Typ im Qty-Segment : " + _Segment);
			}
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_Typ = _Segment.ErmittleWert(_SegmentPositionen.QtyTyp.Gruppe, _SegmentPositionen.QtyTyp.Element);
			_Menge = _Segment.ErmittleWert(_SegmentPositionen.QtyMenge.Gruppe, _SegmentPositionen.QtyMenge.Element);
		}
	}
}
