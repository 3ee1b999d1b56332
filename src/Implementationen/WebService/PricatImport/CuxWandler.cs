/*
 * Reads the currency from a CUX segment and stores it on the price-list header or on the current
 * position, depending on the shared KopfWirdGewandelt flag. For a position, the field name last
 * recorded in Tabellenfeld decides which price the currency belongs to.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
    #region

    using System.IO;

    #endregion

    public class CuxWandler : PricatSegmentWandlerBasis
    {
        /// <summary>
        /// Currency text read from the segment, kept only between the reading step and the storing
        /// step.
        /// </summary>
        private string _Waehrung;

        protected override void _LiesDieWerteAusDemSegment()
        {
            this._LiesDieBenoetigtenWerteAusDemSegment();
            this._SpeichereDieWaehrungInDerPrip();
        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            this._Waehrung = this._Segment.ErmittleWert(this._SegmentPositionen.CuxWaehrung.Gruppe, this._SegmentPositionen.CuxWaehrung.Element);
        }

        private void _SpeichereDieWaehrungInDerPrip()
        {
            if (this._EdifactDaten.KopfWirdGewandelt)
            {
                this._TragDieWaehrungImKopfEin();
            }
            else
            {
                this._TragDieWaehrungInDerPositionEin();
            }
        }

        private void _TragDieWaehrungImKopfEin()
        {
            this._EdifactDaten.Waehrung = this._Waehrung;
        }

        private void _TragDieWaehrungInDerPositionEin()
        {
            // The currency attaches to whichever price was written last: after prip_ek_brutto it
            // goes to prip_ek_waer. Tabellenfeld is then overwritten with the currency field, so a
            // second CUX straight after would reach the default branch and throw.
            switch (this._EdifactDaten.Tabellenfeld)
            {
                case "prip_ek_brutto":
                    this._Position.prip_ek_waer = this._Waehrung;
                    this._EdifactDaten.Tabellenfeld = "prip_ek_waer";
                    break;
                case "prip_vk_soll":
                    this._Position.prip_vk_waer = this._Waehrung;
                    this._EdifactDaten.Tabellenfeld = "prip_vk_waer";
                    break;
                default:
                    throw new InvalidDataException("Währung im Cux-Segment kann nicht zugeordnet werden : " + this._Segment);
            }
        }
    }
}
