/*
 * Accepts a UNZ segment without reading or storing any value.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class UnzWandler : PricatSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
		}
	}
}
