/*
 * Converter for PIA segments whose override is empty, so it stores no values from the segment.
 */
using ElvoNex.Globaledefinitionen.WebKatalog.Backend.Definitionen;
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport.DCC
{
    public class PiaWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
        }
    }
}
