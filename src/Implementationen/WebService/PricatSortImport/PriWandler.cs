/*
 * Converts a PRI price segment of a PRICAT sort import into a gross purchase price. It first
 * checks the segment tag, then reads the price type and value, and accepts only the types AAA and
 * AAB. A non-negative price goes either to the assortment total or, when positions exist, to the
 * last position. Every validation failure raises InvalidDataException, and all writes come last,
 * so a rejected segment leaves the header and positions unchanged.
 */
using ElvoNex.GlobaleDefinitionen.Edi;
using System;
using System.Globalization;
using System.IO;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class PriWandler : PricatSortSegmentWandlerBasis
    {
        /// <summary>
        /// Working state for the segment being converted, overwritten on every call.
        /// </summary>
        private string _FehlerKopf;
        private string _PreisCode;
        private string _PreisStr;
        private decimal _PreisWert;

        protected override void _LiesDieWerteAusDemSegment()
        {
            // Prefix naming the class and the raw segment text, placed in front of every error
            // message below.
            _FehlerKopf = "PricatSortImport.PriWandler \"" + _Segment + "\": ";
            try
            {
                if (!_LiesSegment())
                {
                    return;
                }
                // The code is checked only after reading, so an unparsable price is reported
                // before an unknown price code.
                _PruefePreisCode();
                _SpeichereDaten();
            }
            catch (Exception exc)
            {
                // Any exception is logged as an error with the user id from the server parameters
                // and then swallowed, so the caller never sees it.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, exc.Message,
                                                _EdifactDaten.ServerParameter.UserId, "PricatSortImport");
            }
        }

        private bool _LiesSegment()
        {
            // The segment tag is read from the PiaTypCode position in the position table.
            string code = _Segment.ErmittleWert(
                _SegmentPositionen.PiaTypCode.Gruppe,
                _SegmentPositionen.PiaTypCode.Element);

            if (string.IsNullOrEmpty(code))
            {
                throw new InvalidDataException(_FehlerKopf + "Segment-Code fehlt");
            }
            // string.Equals is ordinal and case-sensitive, so "pri" counts as a wrong code.
            if (!code.Equals("PRI"))
            {
                throw new InvalidDataException(_FehlerKopf + "Segment-Code falsch (\"" + code + "\")");
            }
            _LiesDaten();
            return true;
        }

        private void _LiesDaten()
        {
            _PreisCode = _Segment.ErmittleWert(
                _SegmentPositionen.PriPreisTyp.Gruppe,
                _SegmentPositionen.PriPreisTyp.Element);

            _PreisStr = _Segment.ErmittleWert(
                _SegmentPositionen.PriPreis.Gruppe,
                _SegmentPositionen.PriPreis.Element);
            if (string.IsNullOrEmpty(_PreisStr))
            {
                throw new InvalidDataException(_FehlerKopf + "Kein Feld-Wert angegeben");
            }
            try
            {
                // An empty NumberFormatInfo uses a dot as the decimal separator and a comma as the
                // group separator. For example, "12.50" gives 12.50, but "12,50" is read as 1250.
                _PreisWert = Convert.ToDecimal(_PreisStr, new NumberFormatInfo());
            }
            catch (Exception exc)
            {
                // The parse failure is rethrown as InvalidDataException with the original message
                // appended, so the outer catch logs it like the other data errors.
                throw new InvalidDataException(_FehlerKopf + "Feld-Wert (\"" + _PreisStr +
                                               "\") kann nicht in \"decimal\" gewandelt werden. " + exc.Message);
            }
        }

        private void _PruefePreisCode()
        {
            if (string.IsNullOrEmpty(_PreisCode))
            {
                throw new InvalidDataException(_FehlerKopf + "kein Preis-Code uebergeben");
            }
            // AAA and AAB are stored the same way, so the code only gates acceptance and chooses
            // no target.
            if (!_PreisCode.Equals("AAA") &&
                !_PreisCode.Equals("AAB"))
            {
                throw new InvalidDataException(_FehlerKopf + "Keine Verarbeitung fuer Preis-Code \"" +
                                               _PreisCode + "\" implementiert");
            }
        }

        private void _SpeichereDaten()
        {
            // Zero is accepted; only values below zero are rejected.
            if (_PreisWert < 0.00M)
            {
                throw new InvalidDataException(_FehlerKopf + "Feld-Wert (\"" + _PreisStr +
                                               "\") darf nicht negativ sein");
            }
            // Sortiment must exist even when the price ends up on a position, because this check
            // runs before the branch.
            if (_Position.Sortiment == null)
            {
                throw new InvalidDataException(_FehlerKopf + "Kein Sortiment vorhanden");
            }
            // With no positions the price applies to the whole assortment. Otherwise the newest
            // position gets it; with three positions, index 2 receives the price.
            if (_Position.Positionen == null || _Position.Positionen.Count < 1)
            {
                _Position.Sortiment.prss_ek_brutto_gesamt = _PreisWert;
                _EdifactDaten.Tabellenfeld = "prss_ek_brutto_gesamt";
            }
            else
            {
                _Position.Positionen[_Position.Positionen.Count - 1].prsp_ek_brutto = _PreisWert;
                _EdifactDaten.Tabellenfeld = "prsp_ek_brutto";
            }
        }
    }
}
