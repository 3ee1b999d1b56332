/*
 * DCC variant of the PricatSort converter. _Format is set after the base constructor has run; new
 * headers still receive it, because the base copies _Format into the Prsk header only when a head
 * is converted.
 */
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport.DCC
{
    public class PricatSortWandler : PricatSortWandlerBasis
    {
        #region Konstruktoren

        public PricatSortWandler() : this(new PricatSortSegmentWandlerFabrik(), new PricatSortImplementation()){}

        public PricatSortWandler(ISegmentWandlerFabrik<Prsk, PricatSortPosition> segmentWandlerFabrik, IPricatSortService service) : base(segmentWandlerFabrik, service)
        {
            _Format = "DCC";
        }

        #endregion

    }
}
