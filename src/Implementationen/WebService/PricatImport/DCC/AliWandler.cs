/*
 * Reads an origin country and a Nachlieferung code from one segment and copies them into the
 * shared position object _Position, each read followed at once by its store step. An empty or null
 * value leaves the position field untouched. _EdifactDaten.Tabellenfeld ends up naming the last
 * field that was actually written.
 */
using System;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
    public class AliWandler : PricatSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _LeseUrsprungslandAus();
            _LeseNachlieferungAus();
        }

        private void _LeseUrsprungslandAus()
        {
            _Urspungsland = _Segment.ErmittleWert(_SegmentPositionen.AliUrsprungsland.Gruppe, _SegmentPositionen.AliUrsprungsland.Element);
            _TrageUrsprungslandEin();
        }

        private void _LeseNachlieferungAus()
        {
            _Nachlieferung = _Segment.ErmittleWert(_SegmentPositionen.AliNachlieferung.Gruppe, _SegmentPositionen.AliNachlieferung.Element);
            _TrageNachlieferungEin();
        }

        private void _TrageUrsprungslandEin()
        {
            if (String.IsNullOrEmpty(_Urspungsland))
            {
                return;
            }
            // Values longer than four characters are dropped without any error: a two-character
            // code is stored, while a five-character one is skipped and the field keeps its
            // previous value.
            if (_Urspungsland.Length > 4)
            {
                return;
            }
            _Position.prip_ursprungsland = _Urspungsland;

            _EdifactDaten.Tabellenfeld = "prip_ursprungsland";
        }

        private void _TrageNachlieferungEin()
        {
            if (String.IsNullOrEmpty(_Nachlieferung))
            {
                return;
            }

            // Only the exact string "X1" yields true; any other non-empty value, such as "x1" or
            // "X2", yields false.
            _Position.prip_nachlieferung = _Nachlieferung == "X1" ? true : false;

            _EdifactDaten.Tabellenfeld = "prip_nachlieferung";
        }

        private string _Nachlieferung;
        private string _Urspungsland;
    }
}
