/*
 * Copies message ID, message type and version from the UNH segment into the header fields
 * prik_nachrichtenid, prik_nachrichtentyp and prik_version.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public class UnhWandler : PricatSegmentWandlerBasis
	{
		protected override void _LiesDieWerteAusDemSegment()
		{
			_BestimmeDieNachrichtenId();
			_BestimmeDenNachrichtenTyp();
			_BestimmeDieVersion();
		}

		private void _BestimmeDieNachrichtenId()
		{
			_Kopf.prik_nachrichtenid = _Segment.ErmittleWert(_SegmentPositionen.UnhNachrichtenId.Gruppe, _SegmentPositionen.UnhNachrichtenId.Element);
		}

		private void _BestimmeDenNachrichtenTyp()
		{
			_Kopf.prik_nachrichtentyp = _Segment.ErmittleWert(_SegmentPositionen.UnhNachrichtentyp.Gruppe, _SegmentPositionen.UnhNachrichtentyp.Element);
		}

		private void _BestimmeDieVersion()
		{
			_Kopf.prik_version = _Segment.ErmittleWert(_SegmentPositionen.UnhVersion.Gruppe, _SegmentPositionen.UnhVersion.Element);
			// Tabellenfeld is set only here, after the last of the three fields, so it names the
			// version field once the segment is done.
			_EdifactDaten.Tabellenfeld = nameof(Prik.prik_version);
		}
	}
}
