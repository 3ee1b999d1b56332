/*
 * Reads the country of origin from a PRICAT segment and writes it to the current position. Values
 * that are empty or longer than four characters are ignored. _Segment, _SegmentPositionen,
 * _Position and _EdifactDaten come from the inherited converter base.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
  public class AliWandler : PricatSegmentWandlerBasis
  {
    #region Private Felder
    private string _Urspungsland;
    #endregion

    #region overrides of PricatSegmentWandlerBasis

    protected override void _LiesDieWerteAusDemSegment()
    {
      _LeseUrsprungslandAus();
    }
    #endregion
    #region Private Methoden

    private void _LeseUrsprungslandAus()
    {
      // Group and element of the value come from the AliUrsprungsland segment position.
      _Urspungsland = _Segment.ErmittleWert(_SegmentPositionen.AliUrsprungsland.Gruppe, _SegmentPositionen.AliUrsprungsland.Element);
      _TrageUrsprungslandEin();
    }

    private void _TrageUrsprungslandEin()
    {
      if (string.IsNullOrEmpty(_Urspungsland))
      {
        return;
      }

      // Longer values are dropped rather than cut. For example, "DE" is stored, while a
      // seven-character value leaves the field unchanged.
      if (_Urspungsland.Length > 4)
      {
        return;
      }

      _Position.prip_ursprungsland = _Urspungsland;

      // Records which table field this segment filled.
      _EdifactDaten.Tabellenfeld = "prip_ursprungsland";
    }
    #endregion
  }
}
