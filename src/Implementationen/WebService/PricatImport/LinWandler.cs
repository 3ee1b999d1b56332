/*
 * Reads the EAN and the action code from a LIN segment and writes them onto the current position
 * as prip_ean and prip_aktion, then records prip_ean in Tabellenfeld. Both values are read before
 * any check, so the checks and the store work on the same fresh fields. The checks only log and
 * never stop the store. A missing EAN is stored as an empty string, while a short EAN or an action
 * that Aktionen rejects is written unchanged.
 */
using ElvoNex.Implementationen.Edifact.BasisInterfaces;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;


using static GlobaleDefinitionen.Basis.Backend.LogSchreiber;


namespace ElvoNex.Implementationen.WebService.PricatImport
{
    /// <summary>
    /// Schnittstelle zum PricatImport in der Allgemeinen Datenbank. Bearbeitung der PRIP Tabelle
    /// </summary>
    public class LinWandler : PricatSegmentWandlerBasis
    {
        protected string _Ean;
        private string _Aktion;

        /// <summary>
        /// Überschreibt die Methode um die Implementationsabhängigen Daten aus dem 
        /// Priceartikel-Segment zu setzen.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            _LiesDieBenoetigtenWerteAusDemSegment();
            _SpeichereDieEanInDerPrip();
        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            _Ean = _Segment.ErmittleWert(_SegmentPositionen.LinEan.Gruppe, _SegmentPositionen.LinEan.Element);
            _Aktion = _Segment.ErmittleWert(_SegmentPositionen.LinAktion.Gruppe, _SegmentPositionen.LinAktion.Element);
        }

        private void _SpeichereDieEanInDerPrip()
        {
            _PruefeEan();
            _PruefeAktion();
            _Position.prip_ean = _Ean;
            _Position.prip_aktion = _Aktion;
            _EdifactDaten.Tabellenfeld = "prip_ean";
        }

        /// <summary>
        /// Virtual so a subclass can rewrite _Ean first and then call this; whatever _Ean holds
        /// afterwards is what gets stored.
        /// </summary>
        protected virtual void _PruefeEan()
        {
            if (string.IsNullOrEmpty(_Ean))
            {
                SchreibeLogEintrag(LogLevel.Warning,
                    "keine Ean im Lin-Segment: " + _Segment,
                    "XXX", "PricatImport");
                // Turns null into empty, so prip_ean never receives null.
                _Ean = string.Empty;
            }
            else if (_Ean.Length < 11)
            {
                SchreibeLogEintrag(LogLevel.Warning,
                    "Ean im Lin-Segment ist zu kurz: " + _Segment,
                    "XXX", "PricatImport");
            }
        }

        private void _PruefeAktion()
        {
            if (!Aktionen.IstGueltig(_Aktion))
            {
                SchreibeLogEintrag(LogLevel.Fatal,
                    "Ungültige Aktion für prip: " + _Aktion,
                    "XXX", "PricatImport");
            }
        }
    }
}
