/*
 * Accepts an UNA segment without reading or storing any value.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class UnaWandler : PricatSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
		}
	}
}
