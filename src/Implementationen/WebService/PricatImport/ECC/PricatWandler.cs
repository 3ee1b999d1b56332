/*
 * Sets up the shared PriCat conversion for the "ECC" format. The parameterless constructor wires
 * in the ECC segment factory, a PricatImplementation service and a PricatDatenErmittler, while the
 * other constructor accepts substitutes for all three.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
	using ElvoNex.Implementationen.Edifact;
	using ElvoNex.Implementationen.Edifact.Import;
	using global::GlobaleDefinitionen;

	public class PricatWandler : PricatWandlerBasis
	{
		public PricatWandler()
			: base(new PricatSegmentWandlerFabrik(), new PricatImplementation(), new PricatDatenErmittler())
		{
		}

		public PricatWandler(ISegmentWandlerFabrik<Prik, Prip> segmentWandlerFabrik, IPricatService service, IPricatDatenErmittler pricatDatenErmittler)
			: base(segmentWandlerFabrik, service, pricatDatenErmittler)
		{
		}

		protected override void _SetzeFormat()
		{
			_Format = "ECC";
		}
	}
}
