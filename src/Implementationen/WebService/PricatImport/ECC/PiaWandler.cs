/*
 * Handles a PIA segment by checking that its type is "PIA" and reading the first code and the
 * value. The code is then looked up in a fixed table that maps it to one store method for the
 * current Prip position. Every failure, such as a wrong type, an unmapped code or an empty value,
 * is thrown as an exception and caught in _LiesDieWerteAusDemSegment. There it becomes a warning,
 * so a bad PIA segment never stops the import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Implementationen.WebService.PricatImport;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
    public class PiaWandler : PricatSegmentWandlerBasis
    {
        /// <summary>
        /// This table is built once per instance in the constructor. Each entry pairs a code with a
        /// parameterless store method, and lookup takes the first entry whose code matches.
        /// </summary>
        private readonly IList<PiaDatenSpeicherer> _VerarbeitungAttr1;
        private string _FehlerKopf;
        private string _Feld1Code;
        private string _Nutzwert;

        public PiaWandler()
        {
            _VerarbeitungAttr1 = new List<PiaDatenSpeicherer>{new PiaDatenSpeicherer{ Code = "UA", Speicherer = _SpeichereEccId},
                                                  new PiaDatenSpeicherer{ Code = "ST", Speicherer = _SpeichereHerstellerArtikelnummer},
                                                  new PiaDatenSpeicherer{ Code = "SA", Speicherer = _SpeichereLieferantenArtikelnummer},
                                                  new PiaDatenSpeicherer{ Code = "GD", Speicherer = _SpeichereEasWarengruppe},
                                                  new PiaDatenSpeicherer {Code = "KA", Speicherer = _SpeichereKatalogbestellnummer}}
                ;
        }

        protected override void _LiesDieWerteAusDemSegment()
        {
            // The header quotes the whole segment, so every exception message built below names
            // the segment that failed.
            _FehlerKopf = "PricatImport.PiaWandler \"" + _Segment + "\": ";
            try
            {
                if (_LiesSegment())
                    _SpeichereSegment();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, ex.Message, _EdifactDaten.ServerParameter.UserId, "Pricatimport", ex);
            }
        }

        /// <summary>
        /// Returns true or throws, so _SpeichereSegment runs only for segments of type PIA.
        /// </summary>
        private bool _LiesSegment()
        {
            var typ = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCode.Gruppe, _SegmentPositionen.PiaTypCode.Element);
            if (!typ.Equals("PIA"))
                throw new InvalidDataException(_FehlerKopf + "Segment-Typ (\"" + typ + "\") nicht \"PIA\". Keine Verarbeitung");

            _Feld1Code = _Segment.ErmittleWert(_SegmentPositionen.PiaFeld1Code.Gruppe, _SegmentPositionen.PiaFeld1Code.Element);
            _Nutzwert  = _Segment.ErmittleWert(_SegmentPositionen.PiaNutzwert.Gruppe, _SegmentPositionen.PiaNutzwert.Element);

            return true;
        }

        private void _SpeichereSegment()
        {
            // A code missing from the table, including a null code, leaves the result null and
            // leads to the exception below.
            var feld1VerarbeitungsDaten = _VerarbeitungAttr1.Where(x => x.Code.Equals(_Feld1Code)).FirstOrDefault();

            if (feld1VerarbeitungsDaten == null)
                throw new InvalidDataException(_FehlerKopf + "Keine Verarbeitung fuer \"" + _Feld1Code + "\" implementiert");

            feld1VerarbeitungsDaten.Speicherer();
        }

        private void _SpeichereEccId()
        {
            // Example: the value "12345" gives prip_bildname "12345.jpg". Unlike the other store
            // methods, this one neither checks for an empty value nor sets Tabellenfeld.
            _Position.prip_bildname = _Nutzwert + ".jpg";
        }

        private void _SpeichereLieferantenArtikelnummer()
        {
            // The check comes before the assignment, so an empty value throws and leaves the Prip
            // field unchanged.
            _PruefeAttributUndSetzeTabellenfeld("prip_lief_artnr", _Nutzwert);
            _Position.prip_lief_artnr = _Nutzwert;
        }

        private void _SpeichereHerstellerArtikelnummer()
        {
            _PruefeAttributUndSetzeTabellenfeld("prip_herst_artnr", _Nutzwert);
            _Position.prip_herst_artnr = _Nutzwert;
        }

        
        private void _SpeichereEasWarengruppe()
        {
            // An empty group is always filled. An existing group is kept only when the segment's
            // second code is "DTB".
            if(!_WarengruppeIstLeer() && _PiaSegmentDarfNichtUeberschreiben())
                return;

            _PruefeAttributUndSetzeTabellenfeld("prip_wgru_eas", _Nutzwert);
            _Position.prip_wgru_eas = _Nutzwert;
        }

        private bool _WarengruppeIstLeer()
        {
            return string.IsNullOrEmpty(_Position.prip_wgru_eas);
        }

        private bool _PiaSegmentDarfNichtUeberschreiben()
        {

            var feld2Code = _Segment.ErmittleWert(_SegmentPositionen.PiaFeld2Code.Gruppe, _SegmentPositionen.PiaFeld2Code.Element);
                
            return (!string.IsNullOrEmpty(feld2Code) && feld2Code.Equals("DTB"));
        }

        private void _SpeichereKatalogbestellnummer()
        {
            // The value is only logged at Hinweis level under "IPOS", and no Prip field is
            // written.
            LogSchreiber.SchreibeLogEintrag(LogLevel.Hinweis, "ECC Katalogbestellnummer wurde übergeben aber nicht gespeichert: " + _Nutzwert, string.Empty, "IPOS", null);
            
        }

        #region KontrollierteZuweisung

        private void _PruefeAttributUndSetzeTabellenfeld(String feld, String wert)
        {
            // Whitespace-only values count as empty. When the check passes, it also records the
            // target field name.
            if (string.IsNullOrEmpty(wert.Trim()))
                throw new InvalidDataException(_FehlerKopf + "Wert fuer Speicherung in \"" + feld + "\" leer");

            _EdifactDaten.Tabellenfeld = feld;
        }

        #endregion

        private class PiaDatenSpeicherer
        {
            public String                Code;
            public PiaWandlerSpeicherer    Speicherer;
        }
    }
}
