/*
 * Supplies the FUN variants of the handlers that the base factory builds through overridable
 * hooks, returning a new handler instance on each call.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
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

        /// <summary>
        /// This override and the Dtm and Pgi overrides replace hooks that the base already
        /// implements as virtual defaults, while the other four are required by the abstract base.
        /// </summary>
        protected override PricatSegmentWandlerBasis _ErzeugeRffWandler()
        {
             return new RffWandler();
        }
        protected override PricatSegmentWandlerBasis _ErzeugeDtmWandler()
        {
            return new DtmWandler();
        }
        protected override PricatSegmentWandlerBasis _ErzeugePgiWandler()
        {
            return new PgiWandler();
        }
    }
}
