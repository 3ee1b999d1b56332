/*
 * Plugs the ECC converters into the base factory. PIA and IMD segments get the ECC no-op
 * converters and LIN segments get a LinWandler, each stored in the base's _Wandler field.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport.ECC
{
    public class PricatSortSegmentWandlerFabrik : PricatSortSegmentWandlerFabrikBasis
    {
        protected override void _ErstellePiaWandler()
        {
               _Wandler = new PiaWandler();
        }

        protected override void _ErstelleLinWandler()
        {
             _Wandler = new LinWandler();
        }

        protected override void _ErstelleImdWandler()
        {
            _Wandler = new ImdWandler();
        }
    }
}
