/*
 * DCC variant of the Pricat converter. The default constructor wires the concrete segment
 * converter factory, Pricat service and data determiner, and the overridden _SetzeFormat stores
 * "DCC" in _Format.
 */
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
    public class PricatWandler : PricatWandlerBasis
    {
        #region Konstruktoren

        public PricatWandler()
            : base(new PricatSegmentWandlerFabrik(), new PricatImplementation(), new PricatDatenErmittler())
        {
        }

        public PricatWandler(ISegmentWandlerFabrik<Prik, Prip> segmentWandlerFabrik, IPricatService service, IPricatDatenErmittler pricatDatenErmittler)
            : base(segmentWandlerFabrik, service, pricatDatenErmittler)
        {}
        #endregion

        protected override void _SetzeFormat()
        {
            _Format = "DCC";
        }
    }
}
