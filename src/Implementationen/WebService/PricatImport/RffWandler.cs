/*
 * Copies the catalogue number from an RFF segment into the header field prik_katalognr. Unlike
 * most converters here, it leaves Tabellenfeld unchanged.
 */
using GlobaleDefinitionen;


namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class RffWandler : PricatSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
			_BestimmeDieWerteAusDemSegment();
		}

		private void _BestimmeDieWerteAusDemSegment()
		{
			_Kopf.prik_katalognr = _Segment.ErmittleWert(_SegmentPositionen.RffKatalognummer.Gruppe, _SegmentPositionen.RffKatalognummer.Element);
		}
	}
}
