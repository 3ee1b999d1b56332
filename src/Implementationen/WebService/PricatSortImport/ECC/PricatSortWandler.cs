/*
 * Sets up the PRICAT sort conversion for the ECC format. After positions are converted, it
 * recomputes each assortment's total quantity from its sub-positions.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport.ECC
{
	public class PricatSortWandler : PricatSortWandlerBasis
	{
		/// <summary>
		/// The parameterless constructor wires in the ECC segment factory and a new
		/// PricatSortImplementation. The other constructor accepts both as arguments.
		/// </summary>
		public PricatSortWandler() : this(new PricatSortSegmentWandlerFabrik(), new PricatSortImplementation())
		{

		}

		public PricatSortWandler(ISegmentWandlerFabrik<Prsk, PricatSortPosition> segmentWandlerFabrik,
				IPricatSortService service)
				: base(segmentWandlerFabrik, service)
		{
			_Format = "ECC";
		}

		protected override void _AkualisiereSortimentsPositionen(IList<PricatSortPosition> pricatSortPositionen)
		{
			if (!pricatSortPositionen.Any()) {
				return;
			}

			foreach (var pricatSortPosition in pricatSortPositionen) {
				_AktualisiereMenge(pricatSortPosition);
			}
		}

		private void _AktualisiereMenge(PricatSortPosition pricatSortPosition)
		{
			// Sums prsp_menge over all sub-positions, so quantities 2 and 3 give a
			// prss_gesamtmenge of 5. An empty sub-position list gives 0.
			var mengeInDenPositionen = pricatSortPosition.Positionen.Sum(pos => pos.prsp_menge);
			pricatSortPosition.Sortiment.prss_gesamtmenge = (short) mengeInDenPositionen;
		}
	}
}
