/*
 * Ignores the segment's content: it always sets prip_ursprungsland of the current position to "NL"
 * and records that field name in _EdifactDaten.Tabellenfeld.
 */
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    public class AliWandler : PricatSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _Position.prip_ursprungsland = "NL";
            _EdifactDaten.Tabellenfeld = "prip_ursprungsland";
        }
    }
}
