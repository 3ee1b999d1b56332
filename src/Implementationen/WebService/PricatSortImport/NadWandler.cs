/*
 * Stores the GLN from a NAD segment in the header according to its party qualifier: SU sets
 * prsk_gln_lieferant and BY sets prsk_gln_kunde. Any other qualifier throws InvalidDataException,
 * so the segment is rejected rather than ignored.
 */
using System.IO;
using GlobaleDefinitionen;


namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
	public class NadWandler : PricatSortSegmentWandlerBasis
	{
		private string _GlnTyp;
		private string _Gln;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();

			_SpeichereDieGln();
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_GlnTyp = _Segment.ErmittleWert(_SegmentPositionen.NadGlnTyp.Gruppe, _SegmentPositionen.NadGlnTyp.Element);
			// The GLN itself is not checked, and an empty or missing value is stored as read.
			_Gln = _Segment.ErmittleWert(_SegmentPositionen.NadGln.Gruppe, _SegmentPositionen.NadGln.Element);
		}

		private void _SpeichereDieGln()
		{
			switch (_GlnTyp) {
				case "SU":
					_Kopf.prsk_gln_lieferant = _Gln;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_gln_lieferant);
					break;
				case "BY":
					_Kopf.prsk_gln_kunde = _Gln;
					_EdifactDaten.Tabellenfeld = nameof(Prsk.prsk_gln_kunde);
					break;
				default:
					throw new InvalidDataException("GlnTyp im Nad-Segment fehlerhaft : " + _GlnTyp + " Segment: " + _Segment);
			}
		}
	}
}
