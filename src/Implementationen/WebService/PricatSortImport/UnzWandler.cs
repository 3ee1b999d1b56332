/*
 * Converter for UNZ segments whose override is empty, so no values are read from the segment.
 */
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class UnzWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
        }
    }
}
