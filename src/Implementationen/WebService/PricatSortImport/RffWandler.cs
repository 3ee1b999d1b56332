/*
 * Copies the catalog number from an RFF segment into the header without any check. Whatever
 * ErmittleWert returns is stored, even if empty.
 */
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class RffWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _BestimmeDieWerteAusDemSegment();
        }

        private void _BestimmeDieWerteAusDemSegment()
        {
            _Kopf.prsk_katalognr = _Segment.ErmittleWert(
                _SegmentPositionen.RffKatalognummer.Gruppe,
                _SegmentPositionen.RffKatalognummer.Element);
        }
    }
}
