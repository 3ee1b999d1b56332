/*
 * Turns a MEA measurement segment into one decimal column of the current position: length, width,
 * height or net weight. _LiesDieWerteAusDemSegment first reads and validates the tag, qualifier,
 * field code and value into instance fields. It then looks up the entry in _SpeichererListe that
 * matches qualifier and field code and runs its delegate, which copies _WertAsDecimal into the
 * prip column and names that column in Tabellenfeld. Every problem is raised as
 * InvalidDataException and caught at the top, where it is logged as an error with the server user
 * id. A bad segment therefore leaves the position unchanged, and processing goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Basis.Backend;
using System.IO;
using System.Globalization;


namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
    public class MeaWandler : PricatSegmentWandlerBasis
    {
        #region Konstanten

        /// <summary>
        /// All four measurements share the qualifier PD; a segment with another qualifier gets past
        /// parsing and then fails in the table lookup.
        /// </summary>
        private const string _MeaQualifier = "PD";
        private const string _MeaFeldCodeLaenge = "LN";
        private const string _MeaFeldCodeBreite = "WD";
        private const string _MeaFeldCodeHoehe = "HT";
        private const string _MeaFeldCodeNettogewicht = "AAA";

        #endregion

        #region Variablen

        /// <summary>
        /// Lookup table pairing qualifier and field code with the method that stores the value; it
        /// is built once per instance, and the delegates are bound to this instance, so they write
        /// to whatever _Position holds when they are invoked.
        /// </summary>
        private readonly IList<MeaDatenSpeicherer> _SpeichererListe;

        /// <summary>
        /// Per-segment state, overwritten by each _LiesSegment call and read afterwards by the
        /// store methods, so reading must come before storing.
        /// </summary>
        private string _Qualifier;
        private string _FeldCode;
        private string _Wert;
        private decimal _WertAsDecimal;
        /// <summary>
        /// Dot as decimal and comma as group separator, so "1,250.5" parses to 1250.5 regardless of
        /// the thread culture.
        /// </summary>
        private readonly NumberFormatInfo _NumberFormatInfo = new NumberFormatInfo
        {
            NumberDecimalSeparator = ".",
            NumberGroupSeparator = ","
        };
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MeaWandler()
        {
            _SpeichererListe = new List<MeaDatenSpeicherer>
            {
                new MeaDatenSpeicherer
                {
                    Qualifier = _MeaQualifier,
                    FeldCode = _MeaFeldCodeLaenge,
                    Speicherer = _SpeichereLaenge
                },
                new MeaDatenSpeicherer
                {
                    Qualifier = _MeaQualifier,
                    FeldCode = _MeaFeldCodeBreite,
                    Speicherer = _SpeichereBreite
                },
                new MeaDatenSpeicherer
                {
                    Qualifier = _MeaQualifier,
                    FeldCode = _MeaFeldCodeHoehe,
                    Speicherer = _SpeichereHoehe
                },
                new MeaDatenSpeicherer
                {
                    Qualifier = _MeaQualifier,
                    FeldCode = _MeaFeldCodeNettogewicht,
                    Speicherer = _SpeichereNettogewicht
                }
            };
        }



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
                _SpeichereSegment();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, ex.Message,
                    _EdifactDaten.ServerParameter.UserId, "Pricatimport", ex);
            }
        }

        #endregion

        #region private Methoden

        private void _LiesSegment()
        {
            var tag = _Segment.ErmittleWert(_SegmentPositionen.MeaTypCode.Gruppe, _SegmentPositionen.MeaTypCode.Element);
            if (!tag.Equals("MEA"))
            {
                throw new InvalidDataException("VED.MeaWandler: Segment-Typ (\"" + tag + "\") nicht \"MEA\". Keine Verarbeitung");
            }

            _Qualifier = _Segment.ErmittleWert(_SegmentPositionen.MeaTypCodeId.Gruppe, _SegmentPositionen.MeaTypCodeId.Element);
            _FeldCode = _Segment.ErmittleWert(_SegmentPositionen.MeaFeldCode.Gruppe, _SegmentPositionen.MeaFeldCode.Element);
            _Wert = _Segment.ErmittleWert(_SegmentPositionen.MeaNutzwert.Gruppe, _SegmentPositionen.MeaNutzwert.Element);
            _WandleWertInDecimal();
        }

        private void _WandleWertInDecimal()
        {
            if (string.IsNullOrEmpty(_Wert))
            {
                // The message names the measurement via _ErmittleFeldFuerFeldCode, which itself
                // throws for an unknown field code, so that error takes the place of the
                // missing-value one.
                throw new InvalidDataException("VED.MeaWandler: " + _ErmittleFeldFuerFeldCode() + " ist nicht vorhanden: " + _Segment);
            }

            // NumberStyles.Any also accepts signs, whitespace, currency symbols, exponents and
            // parentheses; a value like "-3" parses and is then rejected below.
            if (!decimal.TryParse(_Wert, NumberStyles.Any, _NumberFormatInfo, out _WertAsDecimal))
            {
                throw new InvalidDataException("VED.MeaWandler: " + _ErmittleFeldFuerFeldCode() + " ist fehlerhaft: " + _Segment);
            }

            // Zero is accepted; only negative values are rejected.
            if (_WertAsDecimal < 0)
            {
                throw new InvalidDataException("VED.MeaWandler: " + _ErmittleFeldFuerFeldCode() + " ist fehlerhaft: " + _Segment);
            }
        }

        private string _ErmittleFeldFuerFeldCode()
        {
            if (_FeldCode.Equals(_MeaFeldCodeLaenge))
            {
                return ("Länge");
            }

            if (_FeldCode.Equals(_MeaFeldCodeBreite))
            {
                return ("Breite");
            }

            if (_FeldCode.Equals(_MeaFeldCodeHoehe))
            {
                return ("Höhe");
            }

            if (_FeldCode.Equals(_MeaFeldCodeNettogewicht))
            {
                return ("Nettogewicht");
            }

            // Reached only for field codes outside the four in the table; this exception replaces
            // the message the caller was building.
            throw new InvalidDataException("VED.MeaWandler: Keine Verarbeitung fuer ID \"" + _Qualifier + "\" mit Code \"" + _FeldCode + "\" implementiert");

        }

        private void _SpeichereSegment()
        {
            var speichererListe =
                _SpeichererListe.Where(x => x.Qualifier.Equals(_Qualifier) && x.FeldCode.Equals(_FeldCode));
            // Each entry has a distinct field code, so at most one entry can match.
            var speicherer = speichererListe.FirstOrDefault();

            if (speicherer == null)
            {
                throw new InvalidDataException("VED.MeaWandler: Keine Verarbeitung fuer ID \"" + _Qualifier + "\" mit Code \"" + _FeldCode + "\" implementiert");
            }

            speicherer.Speicherer();
        }

        private void _SpeichereLaenge()
        {
            _Position.prip_laenge = _WertAsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_laenge";
        }

        private void _SpeichereBreite()
        {
            _Position.prip_breite = _WertAsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_breite";
        }

        private void _SpeichereHoehe()
        {
            _Position.prip_hoehe = _WertAsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_hoehe";
        }

        private void _SpeichereNettogewicht()
        {
            _Position.prip_nettogewicht = _WertAsDecimal;
            _EdifactDaten.Tabellenfeld = "prip_nettogewicht";
        }

        #endregion

        /// <summary>
        /// One table row: a segment matches when both Qualifier and FeldCode equal the read values
        /// exactly, case-sensitively.
        /// </summary>
        private class MeaDatenSpeicherer
        {
            public string Qualifier;
            public string FeldCode;
            public MeaWandlerSpeicherer Speicherer;
        }
    }
}
