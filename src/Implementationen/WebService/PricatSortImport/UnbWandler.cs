/*
 * Fills the header from the UNB interchange segment: sender, recipient, and a creation timestamp
 * built from separate date and time elements. Values are copied without checks. Only the timestamp
 * step marks prsk_erstelldatum as the current table field.
 */
using ElvoNex.Implementationen.Edifact;
using ElvoNex.GlobaleDefinitionen.Edi;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public class UnbWandler : PricatSortSegmentWandlerBasis
    {
        protected override void _LiesDieWerteAusDemSegment()
        {
            _BestimmeDenErsteller();
            _BestimmeDenEmpfaenger();
            _BestimmeDasErstelldatum();
        }

        private void _BestimmeDenErsteller()
        {
            _Kopf.prsk_ersteller = _Segment.ErmittleWert(
                _SegmentPositionen.UnbErsteller.Gruppe,
                _SegmentPositionen.UnbErsteller.Element);
        }

        private void _BestimmeDenEmpfaenger()
        {
            _Kopf.prsk_empfaenger = _Segment.ErmittleWert(
                _SegmentPositionen.UnbEmpfaenger.Gruppe,
                _SegmentPositionen.UnbEmpfaenger.Element);
        }

        private void _BestimmeDasErstelldatum()
        {
            // Date and time are read separately; Datumskonvertierung.Konvertiere combines them and
            // handles their format.
            string datum = _Segment.ErmittleWert(
                _SegmentPositionen.UnbErstellDatum.Gruppe,
                _SegmentPositionen.UnbErstellDatum.Element);
            string zeit = _Segment.ErmittleWert(
                _SegmentPositionen.UnbErstellZeit.Gruppe,
                _SegmentPositionen.UnbErstellZeit.Element);
            _Kopf.prsk_erstelldatum = Datumskonvertierung.Konvertiere(datum, zeit);
            // This runs after the conversion, so if Konvertiere throws, Tabellenfeld still names
            // the previous field.
            _EdifactDaten.Tabellenfeld = "prsk_erstelldatum";
        }
    }
}
