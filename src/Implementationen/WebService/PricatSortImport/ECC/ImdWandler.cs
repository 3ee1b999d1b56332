/*
 * Accepts an IMD segment without reading or storing any value.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport.ECC
{
	public class ImdWandler : PricatSortSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
			
		}
	}
}
