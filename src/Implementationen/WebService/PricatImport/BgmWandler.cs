/*
 * Reads four header values out of one segment and writes them into fields of the shared header
 * object _Kopf. Each value comes from _Segment.ErmittleWert, using the group and element positions
 * held in _SegmentPositionen. The override supplies the reading step of PricatSegmentWandlerBasis
 * and runs the four reads in a fixed order, without checking or converting any value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
    public class BgmWandler : PricatSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _BestimmeDenDokumentenCode();
            _BestimmeDenDokumentenName();
            _BestimmeDieDokumentenNummer();
            _BestimmeDieNachrichtenfunktion();
        }

        private void _BestimmeDenDokumentenCode()
        {
            _Kopf.prik_dokumentencode = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenCode.Gruppe, _SegmentPositionen.BgmDokumentenCode.Element);
        }

        private void _BestimmeDenDokumentenName()
        {
            _Kopf.prik_dokumentenname = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenName.Gruppe, _SegmentPositionen.BgmDokumentenName.Element);
        }

        private void _BestimmeDieDokumentenNummer()
        {
            _Kopf.prik_dokumentennummer = _Segment.ErmittleWert(_SegmentPositionen.BgmDokumentenNummer.Gruppe, _SegmentPositionen.BgmDokumentenNummer.Element);
        }

        private void _BestimmeDieNachrichtenfunktion()
        {
            _Kopf.prik_nachrichtencode = _Segment.ErmittleWert(_SegmentPositionen.BgmNachrichtenFunktion.Gruppe, _SegmentPositionen.BgmNachrichtenFunktion.Element);

            // Only the last of the four reads records a field name, so after a full run
            // Tabellenfeld names prik_nachrichtencode.
            _EdifactDaten.Tabellenfeld = "prik_nachrichtencode";
        }
    }
}
