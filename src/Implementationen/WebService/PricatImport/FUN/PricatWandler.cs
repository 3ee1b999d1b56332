/*
 * Binds the generic catalogue converter to the format name "FUN". The constructors pass the
 * factory, service and data helper to the base, using default implementations when none are given.
 */
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
	public class PricatWandler : PricatWandlerBasis
	{
		// Parameterloser Konstruktor wird für EDIAbearbeitung Service benötigt
		public PricatWandler()
		    : base(new PricatSegmentWandlerFabrik(), new PricatImplementation(), new PricatDatenErmittler())
		{}

		public PricatWandler(ISegmentWandlerFabrik<Prik, Prip> segmentWandlerFabrik, IPricatService service, IPricatDatenErmittler pricatDatenErmittler)
			: base(segmentWandlerFabrik, service, pricatDatenErmittler)
		{}

		/// <summary>
		/// Runs from the base constructor before this class's own constructor body, so it may only
		/// assign _Format.
		/// </summary>
		protected override void _SetzeFormat()
		{
			_Format = "FUN";
		}
	}
}
