/*
 * Accepts a PIA segment without reading or storing any value.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport.ECC
{
	public class PiaWandler : PricatSortSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
		}
	}
}
