/*
 * Supplies the DCC-specific converters for the QTY, ALI, IMD and PIA segments by overriding the
 * base factory's creation hooks. Each call returns a new instance, so no converter state is shared
 * between segments.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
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
    }
}
