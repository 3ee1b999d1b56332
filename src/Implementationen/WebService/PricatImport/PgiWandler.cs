/*
 * Reads the sales country from a PGI segment and writes it to the header only when it is present.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
    public class PgiWandler : PricatSegmentWandlerBasis
    {
        private string _Verkaufsland;

        protected override void _LiesDieWerteAusDemSegment()
        {
            this._LiesVerkaufslandAus();
            this._TragVerkaufslandImKopfEin();
        }

        private void _LiesVerkaufslandAus()
        {
            this._Verkaufsland = this._Segment.ErmittleWert(this._SegmentPositionen.PgiVerkaufsland.Gruppe, this._SegmentPositionen.PgiVerkaufsland.Element);
        }

        /// <summary>
        /// A null or empty country returns early, leaving both the header field and Tabellenfeld as
        /// they were.
        /// </summary>
        private void _TragVerkaufslandImKopfEin()
        {
            if (string.IsNullOrEmpty(this._Verkaufsland))
            {
                return;
            }
            this._Kopf.prik_verkaufsland = this._Verkaufsland;
            this._EdifactDaten.Tabellenfeld = "prik_verkaufsland";
        }
    }
}
