/*
 * Turns a DTM segment into a date on either the catalogue header or the current position. The
 * function, value and format components are read and checked for emptiness. The format is then
 * parsed to a number, and the value is converted with it. Finally, the function code picks the
 * target field. Any exception along the way, including an unknown function code, is caught and
 * logged as an error, so such a segment sets no field and interrupts nothing.
 */
using System;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    public class DtmWandler : PricatSegmentWandlerBasis
    {
        private string _DatumsFunktion;
        private string _DatumsWert;
        private string _DatumsFormat;
        private int _Format;
        private DateTime _Datum;

        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                _BestimmeDieWerteAusDemSegment();
                _KonvertiereDasDatum();
                _TrageDasDatumEin();
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, exception.Message, null, "Pricatimport", exception);
            }
        }

        private void _BestimmeDieWerteAusDemSegment()
        {
            _DatumsFunktion = _Segment.ErmittleWert(_SegmentPositionen.DtmDatumsFunktion.Gruppe, _SegmentPositionen.DtmDatumsFunktion.Element);
            _DatumsWert = _Segment.ErmittleWert(_SegmentPositionen.DtmDatumsWert.Gruppe, _SegmentPositionen.DtmDatumsWert.Element);
            _DatumsFormat = _Segment.ErmittleWert(_SegmentPositionen.DtmDatumsFormat.Gruppe, _SegmentPositionen.DtmDatumsFormat.Element);
            _PruefeDieDatenDesSegments();

            // The emptiness check has already run, so a non-numeric format still reaches this
            // line; TryParse then leaves _Format at 0, and the conversion receives 0.
            int.TryParse(_DatumsFormat, out _Format);
        }

        private void _PruefeDieDatenDesSegments()
        {
            if(string.IsNullOrEmpty(_DatumsFunktion))
                throw new InvalidDataException(string.Concat("Leere Funktion im Dtm-Segment: ", _Segment));

            if(string.IsNullOrEmpty(_DatumsWert))
                throw new InvalidDataException(string.Concat("Leerer Wert im Dtm-Segment: ", _Segment));

            if (string.IsNullOrEmpty(_DatumsFormat))
                throw new InvalidDataException(string.Concat("Leeres Format im Dtm-Segment: ", _Segment));
        }

        private void _KonvertiereDasDatum()
        {
            _Datum = Datumskonvertierung.Konvertiere(_DatumsWert, _Format);
        }

        private void _TrageDasDatumEin()
        {
            // The target table depends on the shared KopfWirdGewandelt flag, not on the function
            // code, so the same code can be valid in one phase and rejected in the other.
            if (_EdifactDaten.KopfWirdGewandelt)
                _TragDasDatumInDenKopfEin();
            else
                _TragDasDatumInDiePositionEin();
        }

        private void _TragDasDatumInDenKopfEin()
        {
            // In the header only function 137 is accepted; any other code throws and ends up in
            // the log entry written by the catch above.
            switch(_DatumsFunktion)
            {
                case "137":			// Datei-/Dokumenterstellungsdatum
                    _Kopf.prik_erstelldatum = _Datum;
                    _EdifactDaten.Tabellenfeld = "prik_erstelldatum";
                    break;

                default:
                    throw new InvalidDataException("Unbekannte Funktion im Dtm-Segment: " + _DatumsFunktion + " Segment: " + _Segment);
            }
        }

        private void _TragDasDatumInDiePositionEin()
        {
            switch(_DatumsFunktion)
            {
                // 44 and 24E are the only position codes that store a date, filling the start and
                // end of the availability range.
                case "44":
                    _Position.prip_lieferbar_von = _Datum;
                    _EdifactDaten.Tabellenfeld = "prip_lieferbar_von";
                    break;

                case "24E":
                    _Position.prip_lieferbar_bis = _Datum;
                    _EdifactDaten.Tabellenfeld = "prip_lieferbar_bis";
                    break;

                // These codes are accepted without storing anything, so they neither set a field
                // nor produce a log entry.
                case "157":
                case "21E":
                case "117":
                case "194":
                case "206":
                case "169":
                    break;

                // Any code not listed in this switch is logged as an error, and the position keeps
                // its previous values.
                default:
                    throw new InvalidDataException("Unbekannte Funktion im Dtm-Segment: " + _DatumsFunktion + " Segment: " + _Segment);
            }
        }
    }
}
