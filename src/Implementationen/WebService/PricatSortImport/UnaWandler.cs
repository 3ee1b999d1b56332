/*
 * Converter for UNA segments whose override is empty, so no value is taken from the segment.
 */
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class UnaWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
        }
    }
}
