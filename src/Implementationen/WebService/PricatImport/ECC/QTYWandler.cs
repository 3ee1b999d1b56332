/*
 * Handles a QTY segment by reading the type and the quantity, validating both, and then storing
 * the parsed decimal on the current Prip position. Validation runs before storing and reports any
 * problem by throwing. The try/catch turns that into a warning, so an invalid segment stores
 * nothing and the import continues. Type 53 sets the minimum order quantity. Type 52 fills the
 * first free of five packaging unit slots.
 */
using System;
using System.Globalization;
using System.IO;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Tools;
using GlobaleDefinitionen;



namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
    public class QtyWandler : PricatSegmentWandlerBasis
	{
        #region Fields

        /// <summary>
        /// These are the only two QTY types accepted, and any other type is rejected in
        /// _PruefeDenTypDesSegments.
        /// </summary>
        private const string _QtyMbm   = "53";
        private const string _QtyVpe   = "52";

        private string _Typ;
        private string _Menge;
        /// <summary>
        /// Set by the parse in _PruefeDieMengeDesSegments and read by the store methods, so the
        /// check has to run before storing.
        /// </summary>
        private decimal _MengeAlsDecimal;
        #endregion

        #region LiesDieWerteAusDemSegment
        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                _LiesDieBenoetigtenWerteAusDemSegment();
                _PruefeDieDatenDesSegments();
                _SpeichereDieMengeInDerPrip();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, ex.Message, null, "Pricatimport", ex);
            }

        }

        private void _LiesDieBenoetigtenWerteAusDemSegment()
	    {
            _Typ      = _Segment.ErmittleWert(_SegmentPositionen.QtyTyp.Gruppe, _SegmentPositionen.QtyTyp.Element);
            _Menge    = _Segment.ErmittleWert(_SegmentPositionen.QtyMenge.Gruppe, _SegmentPositionen.QtyMenge.Element);

	    }

	    private void _PruefeDieDatenDesSegments()
	    {
	        _PruefeDenTypDesSegments();
	        // The type is checked first because the quantity error messages use it to choose
	        // between the minimum order and packaging unit wording.
	        _PruefeDieMengeDesSegments();
	    }

	    private void _PruefeDenTypDesSegments()
	    {
            if (string.IsNullOrEmpty(_Typ))
                throw new InvalidDataException("Typ nicht vorhanden im Qty-Segment : " + _Segment);

            if ((_Typ != _QtyMbm) && (_Typ != _QtyVpe))
                throw new InvalidDataException("Unbekannter Typ im Qty-Segment : " + _Segment);
	    }

	    private void _PruefeDieMengeDesSegments()
	    {
            if (string.IsNullOrEmpty(_Menge))
                throw new InvalidDataException(_Typ == _QtyMbm ? "Mindestbestellmenge nicht vorhanden im Qty-Segment : " + _Segment : "Verpackungseinheit nicht vorhanden im Qty-Segment : " + _Segment);

            // The value is parsed with the invariant culture, so the decimal separator is the
            // point whatever the server settings are.
            if (!decimal.TryParse(_Menge, NumberStyles.Number, CultureInfo.InvariantCulture, out _MengeAlsDecimal))
                throw new InvalidDataException(_Typ == _QtyMbm ? "Mindestbestellmenge fehlerhaft im Qty-Segment : " + _Segment : "Verpackungseinheit fehlerhaft im Qty-Segment : " + _Segment);

            // Zero passes this check and only negative values are rejected. For example, "-1"
            // throws while "0" and "12.5" are accepted.
            if (_MengeAlsDecimal < 0)
                throw new InvalidDataException(_Typ == _QtyMbm ? "Mindestbestellmenge fehlerhaft im Qty-Segment : " + _Segment : "Verpackungseinheit fehlerhaft im Qty-Segment : " + _Segment);
	    }

	    private void _SpeichereDieMengeInDerPrip()
	    {
	        // Only 53 and 52 can reach this point, because other types have already thrown.
	        switch (_Typ)
	        {
                case _QtyMbm:
	                _SpeichereMindestbestellmenge();
                    return;

                case _QtyVpe:
	                _SpeichereVerpackungseinheit();
                    return;

	        }
	    }

	    private void _SpeichereMindestbestellmenge()
	    {
	        _Position.prip_mindestbestellmenge = _MengeAlsDecimal;
	        _EdifactDaten.Tabellenfeld         = "prip_mindestbestellmenge";
	    }

	    /// <summary>
	    /// Slots are filled in order vpe1 to vpe5, and a slot counts as free while it holds 0.
	    /// Example: with vpe1 = 10 and vpe2 = 0, a new value goes into vpe2. A sixth value is only
	    /// logged, and no slot is changed.
	    /// </summary>
	    private void _SpeichereVerpackungseinheit()
	    {
            if (_Position.prip_vpe1 == 0)
            {
               _Position.prip_vpe1        = _MengeAlsDecimal;
	           _EdifactDaten.Tabellenfeld = "prip_vpe1";
               
               return;               
            }
            
            if (_Position.prip_vpe2 == 0)
            {   
               _Position.prip_vpe2        = _MengeAlsDecimal;
	           _EdifactDaten.Tabellenfeld = "prip_vpe2";
               
               return;               
            }
            
            if (_Position.prip_vpe3 == 0)
            {               
               _Position.prip_vpe3        = _MengeAlsDecimal;
	           _EdifactDaten.Tabellenfeld = "prip_vpe3";

               return;               
            }
            
            if (_Position.prip_vpe4 == 0)
            {               
               _Position.prip_vpe4        = _MengeAlsDecimal;
	           _EdifactDaten.Tabellenfeld = "prip_vpe4";
               
               return;               
            }
            
            if (_Position.prip_vpe5 == 0)
            {               
               _Position.prip_vpe5        = _MengeAlsDecimal;
	           _EdifactDaten.Tabellenfeld = "prip_vpe5";
               
               return;
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Es werden nur 5 Verpackungseinheiten unterstützt: " + _Segment, null, "Pricatimport", null);
	    }

	    #endregion
    }
}
