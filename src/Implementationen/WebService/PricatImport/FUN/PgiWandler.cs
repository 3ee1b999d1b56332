using System.IO;
using GlobaleDefinitionen.Backend.Logging;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    /// <summary>
    /// Checks the type code of a PGI segment. Only the codes 1, 2, 3, 11 and 14 pass. A segment
    /// that passes writes nothing to the position.
    /// </summary>
    public class PgiWandler : PricatSegmentWandlerBasis
    {
        #region Constants
        /// <summary>
        /// Bedeutung 
        ///Artikel ohne Gruppierung
        /// </summary>
        private const string _PgiNoGroupUsed1 = "1";

        /// <summary>
        /// Bedeutung 
        ///Gruppierung
        /// </summary>
        private const string _PgiNoGroupUsed2 = "2";

        /// <summary>
        /// Code für catalog view purpose
        /// </summary>
        private const string _PgiCataloque = "3";

        /// <summary>
        /// Code für Warengruppe
        /// </summary>
        private const string _PgiProductGroup = "11";

        /// <summary>
        /// Code für CAtalog
        /// Geografische Zuordnung des Artikels
        /// </summary>
        private const string _PgiCataloqueGeoTargetMarket = "14";
        #endregion

        #region Fields
        /// <summary>
        /// Nachrichtentype  des Pgi Segments.
        /// </summary>
        private string _Nachrichtentyp;
        #endregion

        #region Methods
        /// <summary>
        /// Methode die die Werte in dem aktuellen Segment Segment ließt.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            // Both missing and unknown types arrive here as InvalidDataException and are logged
            // together with the segment text.
            try
            {
                _LiesDieBenoetigtenWerteAusDemSegment();
                _PruefeDenTypDesSegments();
                _SpeichereSegment();
            }
            catch (System.Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, ex.Message + _Segment, null, "Pricatimport", ex);
            }
        }

        /// <summary>
        /// Methode die die benötigten Weret von den Entsprechenden Positionen vom Segment ließt.
        /// </summary>
        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            //Werte vom Segment holen
            _Nachrichtentyp =
                _Segment.ErmittleWert(_SegmentPositionen.PgiNachrichtentyp.Gruppe, _SegmentPositionen.PgiNachrichtentyp.Element);
        }

        private void _PruefeDenTypDesSegments()
        {
            // A missing type throws before the list of known codes is checked.
            if (string.IsNullOrEmpty(_Nachrichtentyp))
                throw new InvalidDataException("Nachrichtentyp nicht vorhanden im Pgi-Segment: " + _Segment);

            // Any code outside these five throws.
            if (_Nachrichtentyp != _PgiNoGroupUsed1 && _Nachrichtentyp != _PgiNoGroupUsed2 && _Nachrichtentyp != _PgiCataloque &&
                _Nachrichtentyp != _PgiProductGroup && _Nachrichtentyp != _PgiCataloqueGeoTargetMarket)
                throw new InvalidDataException("Unbekannter Nachrichtentyp im Pgi-Segment: " + _Segment);
        }

        private void _SpeichereSegment()
        {
        }
        #endregion

    }
}
