/*
 * Fills in the three segment types the base factory leaves open: PIA, LIN and IMD segments each
 * get a handler, stored in the inherited _Wandler field that Erzeuge then returns.
 */
namespace ElvoNex.Implementationen.WebService.PricatSortImport.DCC
{
    /// <summary>
    /// Liefert den Edifact Wandler
    /// </summary>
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
