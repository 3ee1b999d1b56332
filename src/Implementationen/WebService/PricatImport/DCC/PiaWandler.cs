/*
 * Converts one PIA segment into an identifier or product group on the current position. The
 * constructor builds two tables that map codes to parameterless storing methods. The first table
 * is searched with the code from field 1, and its "GD" entry searches the second table with the
 * code from field 2. Each storing method checks that the value is not blank, records the target
 * name in Tabellenfeld, and then writes the value. Any exception raised along the way is caught
 * and logged with the user id, so a faulty segment is skipped instead of ending the import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
    public class PiaWandler : PricatSegmentWandlerBasis
    {
        #region Hilfsklasse

        /// <summary>
        /// Pairs a code with the method that stores the value for it. The tables are searched by
        /// exact, case-sensitive string equality, and the first match wins.
        /// </summary>
        private class PiaDatenSpeicherer
        {
            #region Felder

            public string Code;
            public PiaWandlerSpeicherer Speicherer;

            #endregion
        }

        #endregion

        #region Felder

        private readonly IList<PiaDatenSpeicherer> _VerarbeitungAttr1;
        private readonly IList<PiaDatenSpeicherer> _VerarbeitungAttr2;

        /// <summary>
        /// Prefix for every exception message. It is built from the segment text at the start of
        /// each conversion, so messages name the segment in question.
        /// </summary>
        private string _FehlerKopf;
        private string _Feld1Code;
        private string _Feld2Code;
        private string _Nutzwert;

        #endregion

        #region Konstruktoren

        public PiaWandler()
        {
            // Codes ECC, HS and EN map to a method that does nothing, so they are accepted without
            // a write. Any code not in this list throws.
            _VerarbeitungAttr1 = new List<PiaDatenSpeicherer>
            {
                new PiaDatenSpeicherer { Code = "SA", Speicherer = _SpeichereLieferantenArtikelnummer },
                new PiaDatenSpeicherer { Code = "MF", Speicherer = _SpeichereHerstellerArtikelnummer },
                new PiaDatenSpeicherer { Code = "ERP", Speicherer = _SpeichereQsId },
                new PiaDatenSpeicherer { Code = "GD", Speicherer = _SpeichereGd },
                new PiaDatenSpeicherer { Code = "CG", Speicherer = _SpeichereCg },
                new PiaDatenSpeicherer { Code = "ECC", Speicherer = _IgnoriereAttribut },
                new PiaDatenSpeicherer { Code = "HS", Speicherer = _IgnoriereAttribut },
                new PiaDatenSpeicherer { Code = "EN", Speicherer = _IgnoriereAttribut }
            };

            // Both FEDAS and FSO write to prip_wgru_fedas, so whichever of them comes last on a
            // position wins.
            _VerarbeitungAttr2 = new List<PiaDatenSpeicherer>
            {
                new PiaDatenSpeicherer { Code = "EAS", Speicherer = _SpeichereWgruEas },
                new PiaDatenSpeicherer { Code = "FEDAS", Speicherer = _SpeichereWgruFedas },
                new PiaDatenSpeicherer { Code = "DTB", Speicherer = _SpeichereWgruDtb },
                new PiaDatenSpeicherer { Code = "BLE", Speicherer = _SpeichereWgruBle },
                new PiaDatenSpeicherer { Code = "FSO", Speicherer = _SpeichereWgruFedas }
            };
        }

        #endregion

        #region Methoden

        private void _IgnoriereAttribut()
        { }

        /// <summary>
        /// The catch covers both the reading step and the storing step. An unknown code, a blank
        /// value or a wrong segment type therefore ends up as a log entry, and the position keeps
        /// its earlier values.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            _FehlerKopf = "PricatImport.PiaWandler \"" + _Segment + "\": ";
            try
            {
                if (_LiesSegment())
                {
                    _SpeichereSegment();
                }
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.error, ex.Message, _EdifactDaten.ServerParameter.UserId,
                    "Pricatimport", ex);
            }
        }
        /// <summary>
        /// Rejects anything whose type element is not exactly "PIA" before reading the other three
        /// elements. Returns true whenever it gets past that check.
        /// </summary>
        private bool _LiesSegment()
        {
            var pia = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCode.Gruppe, _SegmentPositionen.PiaTypCode.Element);
            if (!pia.Equals("PIA"))
            {
                throw new InvalidDataException(_FehlerKopf + "Segment-Typ (\"" + pia +"\") nicht \"PIA\". Keine Verarbeitung");
            }
            _Feld1Code =
                _Segment.ErmittleWert(_SegmentPositionen.PiaFeld1Code.Gruppe, _SegmentPositionen.PiaFeld1Code.Element);
            _Feld2Code =
                _Segment.ErmittleWert(_SegmentPositionen.PiaFeld2Code.Gruppe, _SegmentPositionen.PiaFeld2Code.Element);
            _Nutzwert =
                _Segment.ErmittleWert(_SegmentPositionen.PiaNutzwert.Gruppe, _SegmentPositionen.PiaNutzwert.Element);
            return true;
        }
        private void _SpeichereSegment()
        {
            var speicherer = _VerarbeitungAttr1.Where(x => x.Code.Equals(_Feld1Code)).FirstOrDefault();
            if (speicherer == null)
            {
                throw new InvalidDataException(_FehlerKopf + "Keine Verarbeitung fuer \"" + _Feld1Code  +"\" implementiert");
            }
            speicherer.Speicherer();
        }

        private void _SpeichereLieferantenArtikelnummer()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_lief_artnr", _Nutzwert);
            _Position.prip_lief_artnr = _Nutzwert;
        }
        private void _SpeichereHerstellerArtikelnummer()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_herst_artnr", _Nutzwert);
            _Position.prip_herst_artnr = _Nutzwert;
        }
        private void _SpeichereDccId()
        {
        }
        private void _SpeichereQsId()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_qs_id", _Nutzwert);
            _Position.prip_qs_id = _Nutzwert;
        }
        /// <summary>
        /// Product group codes need a second lookup, in which field 2 selects the group field. An
        /// unlisted field-2 code throws, just like an unknown field-1 code.
        /// </summary>
        private void _SpeichereGd()
        {
            var speicherer = _VerarbeitungAttr2.Where(x => x.Code.Equals(_Feld2Code)).FirstOrDefault();
            if (speicherer == null)
            {
                throw new InvalidDataException(_FehlerKopf + "Keine Verarbeitung fuer \"" + _Feld2Code + "\" implementiert");
            }
            speicherer.Speicherer();
        }
        private void _SpeichereCg()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_text", _Nutzwert);
            _Position.prip_wgru_text = _Nutzwert;
        }

        private void _SpeichereWgruEas()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_eas", _Nutzwert);
            _Position.prip_wgru_eas = _Nutzwert;
        }
        private void _SpeichereWgruFedas()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_fedas", _Nutzwert);
            _Position.prip_wgru_fedas = _Nutzwert;
        }
        private void _SpeichereWgruDtb()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_dtb", _Nutzwert);
            _Position.prip_wgru_dtb = _Nutzwert;
        }

        private void _SpeichereWgruBle()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_ble", _Nutzwert);
            _Position.prip_wgru_ble = _Nutzwert;
        }

        /// <summary>
        /// A value that is empty or only whitespace throws before anything is written, so
        /// Tabellenfeld and the position stay unchanged. Otherwise Tabellenfeld is set first and
        /// the caller then stores the untrimmed value; e.g. " 4711 " is kept with its spaces.
        /// </summary>
        private void _PruefeAttributUndSetzeTabellenfeld(string feld, string wert)
        {
            if (string.IsNullOrEmpty(wert.Trim()))
            {
                throw new InvalidDataException(_FehlerKopf + "Wert fuer Speicherung in \"" + feld + "\" leer");
            }
            _EdifactDaten.Tabellenfeld = feld;
        }

        #endregion
    }
}
