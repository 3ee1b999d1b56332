/*
 * Binds the shared segment converter base to the Prsk header and PricatSortPosition types.
 */
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public abstract class PricatSortSegmentWandlerBasis : SegmentWandlerBasis<Prsk, PricatSortPosition>
	{
	}
}
