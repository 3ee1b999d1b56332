/*
 * Copies the country of origin from an ALI segment into the current position when it is present
 * and at most four characters long.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
	public class AliWandler : PricatSegmentWandlerBasis
	{
		private string _Urspungsland;

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LeseUrsprungslandAus();
		}

		private void _LeseUrsprungslandAus()
		{
			_Urspungsland = _Segment.ErmittleWert(_SegmentPositionen.AliUrsprungsland.Gruppe, _SegmentPositionen.AliUrsprungsland.Element);

			_TrageUrsprungslandEin();
		}

		private void _TrageUrsprungslandEin()
		{
			if (string.IsNullOrEmpty(_Urspungsland))
			{
				return;
			}

			// For example, "DE" is stored, while "GERMANY" (seven characters) is dropped without a
			// log entry.
			if (_Urspungsland.Length > 4)
			{
				return;
			}

			_Position.prip_ursprungsland = _Urspungsland;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_ursprungsland);
		}
	}
}
