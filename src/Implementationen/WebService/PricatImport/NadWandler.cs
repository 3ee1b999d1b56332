/*
 * Reads an NAD party qualifier and its GLN, and stores the GLN on the price-list header. "SU"
 * stores it as the supplier and "BY" as the customer; any other qualifier throws.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
    #region

    using System.IO;

    #endregion

    public class NadWandler : PricatSegmentWandlerBasis
    {
        private string _GlnTyp;

        private string _Gln;

        protected override void _LiesDieWerteAusDemSegment()
        {
            this._LiesDieBenoetigtenWerteAusDemSegment();
            this._SpeichereDieGln();
        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            this._GlnTyp = this._Segment.ErmittleWert(this._SegmentPositionen.NadGlnTyp.Gruppe, this._SegmentPositionen.NadGlnTyp.Element);
            this._Gln = this._Segment.ErmittleWert(this._SegmentPositionen.NadGln.Gruppe, this._SegmentPositionen.NadGln.Element);
        }

        /// <summary>
        /// Writes to the header regardless of KopfWirdGewandelt, unlike the CUX and DTM converters.
        /// The GLN is stored as read, without trimming or checks.
        /// </summary>
        private void _SpeichereDieGln()
        {
            switch (this._GlnTyp)
            {
                case "SU":
                    this._Kopf.prik_gln_lieferant = this._Gln;
                    this._EdifactDaten.Tabellenfeld = "prik_gln_lieferant";
                    break;
                case "BY":
                    this._Kopf.prik_gln_kunde = this._Gln;
                    this._EdifactDaten.Tabellenfeld = "prik_gln_kunde";
                    break;
                default:
                    throw new InvalidDataException("GlnTyp im Nad-Segment fehlerhaft : " + this._GlnTyp + " Segment: " + this._Segment);
            }
        }
    }
}
