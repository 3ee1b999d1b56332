/*
 * Reads function code, value and format from a DTM segment, converts the value with
 * Datumskonvertierung, and stores the date in a header or assortment field chosen by the function
 * code. Whether the header or the current position is being converted decides which code table
 * applies, and a code not in that table throws InvalidDataException. Conversion runs before the
 * code is checked, so a bad value fails in Datumskonvertierung even when the code would also be
 * rejected.
 */
using System;
using System.IO;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;


namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class DtmWandler : PricatSortSegmentWandlerBasis
	{
		private string _DatumsFunktion;
		private string _DatumsWert;
		private string _DatumsFormat;
		private string _Funktion;
		private int _Format;
		private DateTime _Datum;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_BestimmeDieWerteAusDemSegment();

			_KonvertiereDasDatum();

			_TrageDasDatumEin();
		}

		private void _BestimmeDieWerteAusDemSegment()
		{
			_DatumsFunktion = _Segment
					.ErmittleWert(_SegmentPositionen.DtmDatumsFunktion.Gruppe, _SegmentPositionen.DtmDatumsFunktion.Element);

			_DatumsWert = _Segment.ErmittleWert(_SegmentPositionen.DtmDatumsWert.Gruppe, _SegmentPositionen.DtmDatumsWert.Element);
			_DatumsFormat = _Segment.ErmittleWert(_SegmentPositionen.DtmDatumsFormat.Gruppe, _SegmentPositionen.DtmDatumsFormat.Element);

			_Funktion = _DatumsFunktion;
			// A missing or non-numeric format code leaves _Format at 0, which is passed on to
			// Datumskonvertierung unchanged.
			int.TryParse(_DatumsFormat, out _Format);
		}

		private void _KonvertiereDasDatum()
		{
			_Datum = Datumskonvertierung.Konvertiere(_DatumsWert, _Format);
		}

		private void _TrageDasDatumEin()
		{
			if (_EdifactDaten.KopfWirdGewandelt) {
				_TragDasDatumInDenKopfEin();
				return;
			}

			_TragDasDatumInDiePositionEin();
		}

		private void _TragDasDatumInDenKopfEin()
		{
			switch (_Funktion) {
				case "137":
					_Kopf.prsk_erstelldatum = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_anlagedatum);
					break;
				case "157":
					_Kopf.prsk_gueltig_von = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_gueltig_von);
					break;
				case "21E":
					_Kopf.prsk_gueltig_bis = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_gueltig_bis);
					break;
				case "44":
					_Kopf.prsk_verfuegbar_von = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_verfuegbar_von);
					break;
				case "362":
					_Kopf.prsk_verfuegbar_bis = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_verfuegbar_bis);
					break;
				default:
					throw new InvalidDataException("DatumsArt im Dtm-Segment fehlerhaft : " + _DatumsFunktion + " Segment: " + _Segment);
			}
		}

		private void _TragDasDatumInDiePositionEin()
		{
			// Two codes map to each of prss_bestellbar_von (423 and 47E) and prss_bestellbar_bis
			// (424 and 48E). Either code of a pair sets the same field.
			switch (_Funktion) {
				case "423":
					_Position.Sortiment.prss_bestellbar_von = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_bestellbar_von);
					break;
				case "424":
					_Position.Sortiment.prss_bestellbar_bis = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_bestellbar_bis);
					break;
				case "47E":
					_Position.Sortiment.prss_bestellbar_von = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_bestellbar_von);
					break;
				case "48E":
					_Position.Sortiment.prss_bestellbar_bis = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_bestellbar_bis);
					break;
				case "64":
					_Position.Sortiment.prss_lieferbar_von = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_lieferbar_von);
					break;
				case "63":
					_Position.Sortiment.prss_lieferbar_bis = _Datum;
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_lieferbar_bis);
					break;
				// Code 76 carries a range. The start is the converted full value, and the end is
				// converted again from the part after the last '-', both with the same format.
				case "76":
					_Position.Sortiment.prss_lieferbar_von = _Datum;
					_Position.Sortiment.prss_lieferbar_bis = Datumskonvertierung.Konvertiere(LeseZweitenDatumswertAus(), _Format);
					_EdifactDaten.Tabellenfeld = nameof(Prss.prss_lieferbar_bis);
					break;
				default:
					throw new InvalidDataException("DatumsArt im Dtm-Segment fehlerhaft : " + _DatumsFunktion + " Segment: " + _Segment);
			}
		}

		private string LeseZweitenDatumswertAus()
		{
			// Splits on '-', drops empty parts and takes the last one, so 'A-B' yields 'B'. A
			// value without '-' is returned whole, so start and end then come from the same text.
			return _DatumsWert.Split(new[] {"-"}, StringSplitOptions.RemoveEmptyEntries).Last();
		}
	}
}
