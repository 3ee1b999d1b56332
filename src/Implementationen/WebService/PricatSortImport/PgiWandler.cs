/*
 * Reads the sales country from a PGI segment and copies it into the catalog header when a value is
 * present.
 */
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class PgiWandler : PricatSortSegmentWandlerBasis
    {
        private string _Verkaufsland;

        protected override void _LiesDieWerteAusDemSegment()
        {
            _LiesVerkaufslandAus();
            _TragVerkaufslandImKopfEin();
        }

        private void _LiesVerkaufslandAus()
        {
            _Verkaufsland = _Segment.ErmittleWert(
                _SegmentPositionen.PgiVerkaufsland.Gruppe,
                _SegmentPositionen.PgiVerkaufsland.Element);
        }

        private void _TragVerkaufslandImKopfEin()
        {
            // An empty or null value leaves the header's existing country unchanged, and
            // Tabellenfeld is not touched either.
            if (string.IsNullOrEmpty(_Verkaufsland))
            {
                return;
            }
            _Kopf.prsk_verkaufsland = _Verkaufsland;
            _EdifactDaten.Tabellenfeld = "prsk_verkaufsland";
        }
    }
}
