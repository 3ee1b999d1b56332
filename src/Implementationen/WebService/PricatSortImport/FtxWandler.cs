/*
 * Accepts an FTX segment without reading or storing any value.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class FtxWandler : PricatSortSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
		}
	}
}
