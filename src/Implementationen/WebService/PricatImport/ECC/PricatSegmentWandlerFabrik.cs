/*
 * Supplies, through overrides of the base factory's creation hooks, a new QTY, ALI, IMD or PIA
 * converter object on each call; other segment types are left to the inherited factory logic.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
	using ElvoNex.Implementationen.Edifact.Import;
	using global::GlobaleDefinitionen;

	public class PricatSegmentWandlerFabrik : PricatSegmentWandlerFabrikBasis
	{
		protected override PricatSegmentWandlerBasis _ErzeugeQtyWandler()
		{
			return new QtyWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugeAliWandler()
		{
			return new AliWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugeImdWandler()
		{
			return new ImdWandler();
		}

		protected override PricatSegmentWandlerBasis _ErzeugePiaWandler()
		{
			return new PiaWandler();
		}
	}
}
