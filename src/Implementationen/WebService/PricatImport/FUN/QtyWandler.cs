/*
 * Reads one QTY segment, validates its type code and quantity, and stores the quantity on the
 * current position _Position through a type-to-method table built in the constructor.
 * _LiesDieWerteAusDemSegment reads _Typ and _Menge first. Type 45 returns straight away with
 * nothing stored or logged. Otherwise the check step parses _Menge into _MengeAlsDecimal, and the
 * store step reads that field, so the check must run before the store. The packaging-unit method
 * fills the first of five vpe columns that is still 0. Every rejection is an exception, caught and
 * logged as an error in _LiesDieWerteAusDemSegment.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using GlobaleDefinitionen.Backend.Logging;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    /// <summary>
    /// Converter for QTY segments. _Segment, _SegmentPositionen and _Position are not declared here
    /// and come from PricatSegmentWandlerBasis.
    /// </summary>
    public class QtyWandler : PricatSegmentWandlerBasis
    {
        /// <summary>
        /// Code für Mindestbestellmenge.
        /// </summary>
        private const string _QtyMbm = "53";

        /// <summary>
        /// Code für die Verpackungseinheit 1.
        /// </summary>
        private const string _QtyVpe1 = "52";

        /// <summary>
        /// Code für die Verpackungseinheit 2.
        /// </summary>
        private const string _QtyVpe2 = "164";

        /// <summary>
        /// Code für Verkaufseinheit bei Streckenabwicklung
        /// </summary>
        private const string _QtyBulkSize = "45";

        /// <summary>
        /// Code für Anzahl der Artikel
        /// </summary>
        private const string _QtyNumberOfArticles = "45E";

        /// <summary>
        /// Dispatch from type code to store method. Codes 52 and 164 both map to
        /// _SpeichereVerpackungseinheit, so they share the vpe1 to vpe5 slots.
        /// </summary>
        private readonly IList<QtyDatenSpeicherer> _SpeichererListe;

        /// <summary>
        /// Raw type code and quantity text of the current segment, overwritten on every read.
        /// </summary>
        private string _Typ, _Menge;
        /// <summary>
        /// Set by TryParse in _PruefeDieMengeDesSegments and read by the store methods; it holds a
        /// valid value only after that check has passed.
        /// </summary>
        private decimal _MengeAlsDecimal;

        /// <summary>
        /// Builds one table per instance; its five codes are unique, so each lookup finds at most
        /// one entry.
        /// </summary>
        public QtyWandler()
        {
            _SpeichererListe = new List<QtyDatenSpeicherer>
                {
                    new QtyDatenSpeicherer
                    {
                        Code = _QtyMbm,
                        Speicherer = _SpeichereMindestbestellmenge
                    },
                    new QtyDatenSpeicherer
                    {
                        Code = _QtyVpe1,
                        Speicherer = _SpeichereVerpackungseinheit
                    },
                    new QtyDatenSpeicherer
                    {
                        Code = _QtyVpe2,
                        Speicherer = _SpeichereVerpackungseinheit
                    },
                    new QtyDatenSpeicherer
                    {
                        Code = _QtyBulkSize,
                        Speicherer = _SpeichereBulkSize
                    },
                    new QtyDatenSpeicherer
                    {
                        Code = _QtyNumberOfArticles,
                        Speicherer = _SpeichereNumberOfArticles
                    }
                };
        }

        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                // Reads the type before any check, so the type-45 test below sees the current
                // segment.
                _LiesDieBenoetigtenWerteAusDemSegment();

                // Type 45 ends here without validation or logging.
                if (_Typ == _QtyBulkSize)
                    return;

                // Throws for a bad type or quantity, so _SpeichereSegment never sees an unparsed
                // _MengeAlsDecimal.
                _PruefeDieDatenDesSegments();
                _SpeichereSegment();
            }
            catch (System.Exception ex)
            {
                // Logs the message at level Fehler together with the exception object.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, ex.Message, null, "Pricatimport", ex);
            }
        }

        private void _SpeichereSegment()
        {
            // Ordinal match on the type code; only types that passed _PruefeDenTypDesSegments can
            // get here.
            var datenSpeicherer = _SpeichererListe.Where(x => x.Code.Equals(_Typ)).FirstOrDefault();
            if (datenSpeicherer == null)
                throw new InvalidDataException("FUN.QtyWandler: Keine Verarbeitung fuer \"" + _Typ + "\" implementiert");
            else
                datenSpeicherer.Speicherer();
        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            //Werte vom Segment holen
            _Typ = _Segment.ErmittleWert(_SegmentPositionen.QtyTyp.Gruppe, _SegmentPositionen.QtyTyp.Element);
            // Quantity as text; it is parsed only in the check step.
            _Menge = _Segment.ErmittleWert(_SegmentPositionen.QtyMenge.Gruppe, _SegmentPositionen.QtyMenge.Element);
        }

        private void _PruefeDieDatenDesSegments()
        {
            // The type is checked before the quantity, so the quantity messages can assume the
            // type is 53, 52 or 164.
            _PruefeDenTypDesSegments();
            _PruefeDieMengeDesSegments();
        }

        private void _PruefeDenTypDesSegments()
        {
            // Both null and "" raise the "Typ nicht vorhanden" error.
            if (string.IsNullOrEmpty(_Typ))
                throw new InvalidDataException("Typ nicht vorhanden im Qty-Segment : " + _Segment);

            // Any code other than 53, 52 or 164 throws here, even if the store table has an entry
            // for it.
            if (_Typ != _QtyMbm && _Typ != _QtyVpe1 && _Typ != _QtyVpe2)
                throw new InvalidDataException("Unbekannter Typ im Qty-Segment : " + _Segment);
        }

        private void _PruefeDieMengeDesSegments()
        {
            // The message is chosen by type: 53 reports the minimum order quantity, and 52 and 164
            // report the packaging unit.
            if (string.IsNullOrEmpty(_Menge))
                throw new InvalidDataException((_Typ == _QtyMbm
                    ? "Mindestbestellmenge nicht vorhanden im Qty-Segment : "
                    : "Verpackungseinheit nicht vorhanden im Qty-Segment : ") + _Segment);


            // Parsed with decimal.TryParse in the invariant culture. The parsed value is kept in
            // _MengeAlsDecimal for the store step.
            if (!decimal.TryParse(_Menge, NumberStyles.Number, CultureInfo.InvariantCulture, out _MengeAlsDecimal))
                throw new InvalidDataException((_Typ == _QtyMbm
                    ? "Mindestbestellmenge fehlerhaft im Qty-Segment : "
                    : "Verpackungseinheit fehlerhaft im Qty-Segment : ") + _Segment);

            // NumberStyles.Number allows a leading sign, so "-3" parses to -3 and is rejected
            // here. Zero passes the check.
            if (_MengeAlsDecimal < 0)
                throw new InvalidDataException((_Typ == _QtyMbm
                                                   ? "Mindestbestellmenge fehlerhaft im Qty-Segment : "
                                                   : "Verpackungseinheit fehlerhaft im Qty-Segment : ") +
                                               _Segment);
        }

        private  void _SpeichereMindestbestellmenge()
        {
            // Overwrites any earlier minimum order quantity; the last 53 segment wins.
            _Position.prip_mindestbestellmenge = _MengeAlsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_mindestbestellmenge";
        }

        /// <summary>
        /// Fills the first vpe column still at 0. Example: type 52 with 6 and then type 164 with 24
        /// gives vpe1 = 6 and vpe2 = 24. A quantity of 0 leaves its slot at 0, so the next
        /// packaging unit lands in that same slot.
        /// </summary>
        private void _SpeichereVerpackungseinheit()
        {
            if (_Position.prip_vpe1 == 0)
            {
                _Position.prip_vpe1 = _MengeAlsDecimal;
                _EdifactDaten.Tabellenfeld = "prip_vpe1";
                return;
            }
            if (_Position.prip_vpe2 == 0)
            {
                _Position.prip_vpe2 = _MengeAlsDecimal;
                _EdifactDaten.Tabellenfeld = "prip_vpe2";
                return;
            }
            if (_Position.prip_vpe3 == 0)
            {
                _Position.prip_vpe3 = _MengeAlsDecimal;
                _EdifactDaten.Tabellenfeld = "prip_vpe3";
                return;
            }
            if (_Position.prip_vpe4 == 0)
            {
                _Position.prip_vpe4 = _MengeAlsDecimal;
                _EdifactDaten.Tabellenfeld = "prip_vpe4";
                return;
            }
            if (_Position.prip_vpe5 == 0)
            {
                _Position.prip_vpe5 = _MengeAlsDecimal;
                _EdifactDaten.Tabellenfeld = "prip_vpe5";
                return;
            }

            // A sixth packaging unit is only logged; it is not stored and no exception is thrown.
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler,
                "Es werden nur 5 Verpackungseinheiten unterstützt: " + _Segment, null, "Pricatimport", null);
        }

        private void _SpeichereBulkSize()
        {
            // Logs the constant code "45", not the segment content.
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, "Typ QtyBulkSize nicht unterstützt: " + _QtyBulkSize, null, "Pricatimport", null);
        }

        private void _SpeichereNumberOfArticles()
        {
            // Logs the constant code "45E", not the segment content.
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, "Typ QtyNumberOfArticles nicht unterstützt: " + _QtyNumberOfArticles, null, "Pricatimport", null);
        }

        /// <summary>
        /// One table row: the QTY type code and the parameterless store method to run for it.
        /// </summary>
        private class QtyDatenSpeicherer
        {
            public string Code;
            public QtyWandlerSpeicherer Speicherer;
        }
    }
}
