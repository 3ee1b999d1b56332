/*
 * Copies message id, message type and version from the UNH message header segment into the catalog
 * header, in that order and without validation.
 */
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class UnhWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _BestimmeDieNachrichtenId();
            _BestimmeDenNachrichtenTyp();
            _BestimmeDieVersion();
        }

        private void _BestimmeDieNachrichtenId()
        {
            _Kopf.prsk_nachrichtenid = _Segment.ErmittleWert(
                _SegmentPositionen.UnhNachrichtenId.Gruppe,
                _SegmentPositionen.UnhNachrichtenId.Element);
        }

        private void _BestimmeDenNachrichtenTyp()
        {
            _Kopf.prsk_nachrichtentyp = _Segment.ErmittleWert(
                _SegmentPositionen.UnhNachrichtentyp.Gruppe,
                _SegmentPositionen.UnhNachrichtentyp.Element);
        }

        /// <summary>
        /// Only this step sets Tabellenfeld, so after this converter it names prsk_version even
        /// though three fields were written.
        /// </summary>
        private void _BestimmeDieVersion()
        {
            _Kopf.prsk_version = _Segment.ErmittleWert(
                _SegmentPositionen.UnhVersion.Gruppe,
                _SegmentPositionen.UnhVersion.Element);
            _EdifactDaten.Tabellenfeld = "prsk_version";
        }
    }
}
