/*
 * Converts a QTY segment of a PRICAT sort import into quantities. After checking the segment tag,
 * it reads a qualifier and a value. Qualifier 53 sets the assortment's minimum order quantity, 17E
 * its total quantity, and 59 the quantity of the last position. Qualifier 52 is accepted but
 * stored nowhere. Values must be non-negative whole numbers, and any exception is caught and
 * logged as a warning by the entry method.
 */
using ElvoNex.GlobaleDefinitionen.Edi;
using System;
using System.IO;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class QtyWandler : PricatSortSegmentWandlerBasis
    {
        public string ErrorMsg;
        /// <summary>
        /// Qualifiers compared with the QTY type element; they are constants so the switch below
        /// can use them as case labels.
        /// </summary>
        private const string _TagQtyMindestbestellMenge = "53";
        private const string _TagQtyGesamtMenge = "17E";
        private const string _TagQtyMenge = "59";
        private const string _TagQtyMengeVpe = "52";

        private string _FehlerKopf;
        private string _FeldCode;
        private string _FeldWert;

        protected override void _LiesDieWerteAusDemSegment()
        {
            // Prefix with the class name and raw segment, used by every error message in this
            // converter.
            _FehlerKopf = "PricatSortImport.QtyWandler \"" + _Segment + "\": ";
            try
            {
                if (!_LiesSegment())
                {
                    return;
                }
                // An unknown qualifier is rejected before any value is parsed or written.
                _PruefeFeldCode();
                _SpeichereDaten();
            }
            catch (Exception exc)
            {
                // Unlike the price converter, failures here are logged as warnings and under a
                // different log source name.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warning, exc.Message,
                                                _EdifactDaten.ServerParameter.UserId, "Pricatimport");
            }
        }

        private bool _LiesSegment()
        {
            // The tag is read from the PiaTypCode position and must equal "QTY" exactly.
            string code = _Segment.ErmittleWert(
                _SegmentPositionen.PiaTypCode.Gruppe,
                _SegmentPositionen.PiaTypCode.Element);

            if (string.IsNullOrEmpty(code))
            {
                throw new InvalidDataException(_FehlerKopf + "Segment-Code fehlt");
            }
            if (!code.Equals("QTY"))
            {
                throw new InvalidDataException(_FehlerKopf + "Segment-Code falsch (\"" + code + "\")");
            }
            // Qualifier and value are only read here; _PruefeFeldCode and _PruefeUndWandleMenge
            // validate them afterwards.
            _FeldCode = _Segment.ErmittleWert(
                _SegmentPositionen.QtyTyp.Gruppe,
                _SegmentPositionen.QtyTyp.Element);
            _FeldWert = _Segment.ErmittleWert(
                _SegmentPositionen.QtyMenge.Gruppe,
                _SegmentPositionen.QtyMenge.Element);
            return true;
        }

        private void _SpeichereDaten()
        {
            // _PruefeFeldCode has already limited the qualifier to these four values. Qualifier 52
            // reaches only a break and stores nothing.
            switch (_FeldCode)
            {
                case _TagQtyMindestbestellMenge:
                    _SpeichereMindestbestellmenge();
                    break;
                case _TagQtyGesamtMenge:
                    _SpeichereGesamtmenge();
                    break;
                case _TagQtyMenge:
                    _SpeichereMenge();
                    break;
                case _TagQtyMengeVpe:
                    break;
            }
        }

        private void _SpeichereMindestbestellmenge()
        {
            // The value was parsed as a short, so this cast loses nothing. For example, "40000"
            // fails short.TryParse and is reported rather than wrapped.
            _Position.Sortiment.prss_mindestbestellmenge = (short)_PruefeUndWandleMenge(_TagQtyMindestbestellMenge, _FeldWert);
            _EdifactDaten.Tabellenfeld = "prss_mindestbestellmenge";
        }

        private void _SpeichereGesamtmenge()
        {
            _Position.Sortiment.prss_gesamtmenge = (short)_PruefeUndWandleMenge(_TagQtyGesamtMenge, _FeldWert);
            _EdifactDaten.Tabellenfeld = "prss_gesamtmenge";
        }

        private void _SpeichereMenge()
        {
            int menge = _PruefeUndWandleMenge(_TagQtyMenge, _FeldWert);
            // Assumes at least one position exists; with three positions, index 2 receives the
            // quantity.
            _Position.Positionen[_Position.Positionen.Count - 1].prsp_menge = menge;
            _EdifactDaten.Tabellenfeld = "prsp_menge";
        }

        private int _PruefeUndWandleMenge(string feld, string wertStr)
        {
            // Shared message text; for qualifier 53 and value "x" it reads: prefix + Feld "53",
            // Wert ("x") followed by the specific reason.
            string err = String.Format("{0}Feld \"{1}\", Wert (\"{2}\") ", _FehlerKopf, feld, wertStr);
            if (string.IsNullOrEmpty(wertStr))
            {
                throw new InvalidDataException(err + "nicht angegeben");
            }
            // The choice depends on _FeldCode, which matches the feld argument in every caller
            // here. Only qualifier 59 is parsed as an int; the assortment quantities use short to
            // fit the short fields they are cast into.
            int wert = _FeldCode == _TagQtyMenge ? _WandleUndPruefeInt(err) : _WandleUndPruefeShort(err);
            // TryParse accepts a leading minus, so "-5" parses and is rejected here.
            if (wert < 0)
            {
                throw new InvalidDataException(err + "darf nicht negativ sein");
            }
            return wert;
        }

        private int _WandleUndPruefeInt(string err)
        {
            int intReturn;
            // Integer parsing allows a sign and surrounding white space but no decimal point, so
            // "1.5" is rejected.
            if (!int.TryParse(_FeldWert, out intReturn))
            {
                throw new InvalidDataException(err + "kann nicht in \"int\" gewandelt werden");
            }
            return intReturn;
        }

        private short _WandleUndPruefeShort(string err)
        {
            short shortReturn;
            // A short holds -32768 to 32767; anything larger fails here instead of overflowing.
            if (!short.TryParse(_FeldWert, out shortReturn))
            {
                throw new InvalidDataException(err + "kann nicht in \"short\" gewandelt werden");
            }
            return shortReturn;
        }

        private void _PruefeFeldCode()
        {
            // A missing qualifier and an unknown one both stop processing before any value is
            // stored.
            if (string.IsNullOrEmpty(_FeldCode))
            {
                throw new InvalidDataException(_FehlerKopf + "Feld-Code fehlt");
            }
            if (!_FeldCode.Equals(_TagQtyMindestbestellMenge) &&
                !_FeldCode.Equals(_TagQtyGesamtMenge) &&
                !_FeldCode.Equals(_TagQtyMenge) &&
                !_FeldCode.Equals(_TagQtyMengeVpe))
            {
                throw new InvalidDataException(_FehlerKopf + "Keine Verarbeitung fuer \"" +
                                               _FeldCode + "\" implementiert");
            }
        }
    }
}
