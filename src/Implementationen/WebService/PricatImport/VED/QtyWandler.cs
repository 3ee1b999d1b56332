/*
 * Turns a QTY segment into either the minimum order quantity or one of up to five packaging-unit
 * slots on the current position. _LiesDieWerteAusDemSegment reads tag, qualifier and quantity into
 * fields and returns early for qualifier 45E. Otherwise it validates and parses the quantity, then
 * runs the delegate that matches the qualifier. Any error is thrown as InvalidDataException and
 * caught there, where it is logged as an error without a user id, so the position keeps its
 * earlier values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;


using System.Globalization;
using System.IO;
using static GlobaleDefinitionen.Basis.Backend.LogSchreiber;
using static GlobaleDefinitionen.Prip;


namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
    public class QtyWandler : PricatSegmentWandlerBasis
    {
        #region Konstanten

        /// <summary>
        /// Only 52 and 53 have table entries; 45E is skipped before any check, and every other
        /// qualifier fails only after its quantity has been validated.
        /// </summary>
        private const string _QtyVpe = "52"; //VPE
        private const string _QtyMbm = "53"; //MINDESTBESTELLMENGE
        private const string _Qty45E = "45E"; //Anzahl der Artikel

        #endregion

        #region Variablen

        private readonly IList<QtyDatenSpeicherer> _SpeichererListe;

        private string _Qualifier;
        private string _Menge;
        /// <summary>
        /// Parsed result shared between validation and the store methods; it is only valid after
        /// _PruefeDieMengeDesSegments has run.
        /// </summary>
        private decimal _MengeAlsDecimal;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        public QtyWandler()
        {
            _SpeichererListe = new List<QtyDatenSpeicherer>
            {
                new QtyDatenSpeicherer
                {
                    Qualifier = _QtyVpe,
                    Speicherer = _SpeichereVerpackungseinheit
                },
                new QtyDatenSpeicherer
                {
                    Qualifier = _QtyMbm,
                    Speicherer = _SpeichereMindestbestellmenge
                }
            };
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Überschreibt die Methode um die Implementationsabhängigen Daten aus dem 
        /// Priceartikel-Segment zu setzen.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                _LiesSegment();
                // Returning here skips validation, so a 45E segment with a missing or malformed
                // quantity produces no log entry.
                if (_Qualifier == _Qty45E)
                {
                    return; //kein Speichern
                }
                _PruefeDieMengeDesSegments();
                _SpeichereSegment();
            }
            catch (Exception ex)
            {
                SchreibeLogEintrag(LogLevel.Error, ex.Message, logCategory: "Pricatimport", exception: ex);
            }
        }

        #endregion

        #region private Methoden

        private void _LiesSegment()
        {
            var tag = _Segment.ErmittleWert(_SegmentPositionen.QtyTypCode.Gruppe, _SegmentPositionen.MeaTypCode.Element);
            if (!tag.Equals("QTY"))
            {
                throw new InvalidDataException("VED.QtyWandler: Segment-Typ (\"" + tag + "\") nicht \"QTY\". Keine Verarbeitung");
            }

            _Qualifier = _Segment.ErmittleWert(_SegmentPositionen.QtyTyp.Gruppe, _SegmentPositionen.QtyTyp.Element);
            _Menge = _Segment.ErmittleWert(_SegmentPositionen.QtyMenge.Gruppe, _SegmentPositionen.QtyMenge.Element);
        }

        private void _PruefeDieMengeDesSegments()
        {
            if (string.IsNullOrEmpty(_Menge))
            {
                // Any qualifier other than 53, unknown ones included, gets the packaging-unit
                // wording.
                throw new InvalidDataException(_Qualifier == _QtyMbm
                    ? "VED.QtyWandler: Mindestbestellmenge nicht vorhanden: " + _Segment
                    : "VED.QtyWandler: Verpackungseinheit nicht vorhanden: " + _Segment);

            }

            // Like MeaWandler, this parse uses a fixed dot format, independent of the culture of
            // the running thread.
            if (!decimal.TryParse(_Menge, NumberStyles.Number, CultureInfo.InvariantCulture, out _MengeAlsDecimal))
            {
                // Reached when NumberStyles.Number rejects the text. It accepts a sign,
                // surrounding whitespace, comma thousands separators and a dot decimal, so
                // "1,000.5" becomes 1000.5, while currency symbols and exponents fail.
                throw new InvalidDataException(_Qualifier == _QtyMbm
                    ? "VED.QtyWandler: Mindestbestellmenge fehlerhaft: " + _Segment
                    : "VED.QtyWandler: Verpackungseinheit fehlerhaft: " + _Segment);
            }

            // Zero passes this check; see _SpeichereVerpackungseinheit for how a zero packaging
            // unit behaves.
            if (_MengeAlsDecimal < 0)
            {
                throw new InvalidDataException(_Qualifier == _QtyMbm
                    ? "VED.QtyWandler: Mindestbestellmenge fehlerhaft: " + _Segment
                    : "VED.QtyWandler: Verpackungseinheit fehlerhaft: " + _Segment);
            }
        }

        private void _SpeichereSegment()
        {
            var speichererListe =
                _SpeichererListe.Where(x => x.Qualifier.Equals(_Qualifier));
            // Qualifiers in the table are distinct, so at most one entry matches.
            var speicherer = speichererListe.FirstOrDefault();

            if (speicherer == null)
            {
                throw new InvalidDataException("VED.QtyWandler: Keine Verarbeitung fuer ID \"" + _Qualifier + "\" implementiert");
            }

            speicherer.Speicherer();
        }

        private void _SpeichereMindestbestellmenge()
        {
            // Unconditional, so the last 53 segment for a position wins.
            _Position.prip_mindestbestellmenge = _MengeAlsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_mindestbestellmenge";
        }

        private void _SpeichereVerpackungseinheit()
        {
            // Fills the first slot still at 0, in order from vpe1 to vpe5. Example: 52 segments
            // with 6, 12 and 48 set vpe1=6, vpe2=12 and vpe3=48. A quantity of 0 leaves its slot
            // at 0, so the next 52 segment writes the same slot again.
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

            // All five slots are taken: the sixth value is logged and dropped without throwing.
            SchreibeLogEintrag(LogLevel.Error, "VED.QtyWandler: Es werden nur 5 Verpackungseinheiten unterstützt: " + _Segment,
                    logCategory: "Pricatimport");

        }

        #endregion

        #region private Klasse

        private class QtyDatenSpeicherer
        {
            /// <summary>
            /// Rows match on qualifier alone, unlike the MEA and PIA tables.
            /// </summary>
            public string Qualifier;
            public QtyWandlerSpeicherer Speicherer;
        }

        #endregion
    }
}
