/*
 * Holds one SegmentPosition per value the segment converters read, as pairs of data element and
 * component indexes into Segment.ErmittleWert. Index 0 of the data elements is the segment tag. A
 * position past the end of a shorter segment yields null there rather than an error. Several names
 * point at the same place and so read the same value.
 */
namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Die Stellen der Werte, die die Segmentwandler lesen, im Aufbau der PRICAT-Nachricht
    /// (EANCOM D.96A); in Klammern die Nummer des EDIFACT-Datenelements.
    /// </summary>
    public class SegmentPositionen
    {
        /// <summary>Das Segmentkennzeichen selbst.</summary>
        public SegmentPosition PiaTypCode { get; } = new SegmentPosition(0, 0);
        /// <summary>
        /// Like PiaTypCode, this reads the tag itself; for MEA+PD+... it yields MEA.
        /// </summary>
        public SegmentPosition MeaTypCode { get; } = new SegmentPosition(0, 0);
        public SegmentPosition QtyTypCode { get; } = new SegmentPosition(0, 0);

        /// <summary>Absender (0004), Empfänger (0010), Datum (0017) und Zeit (0019).</summary>
        public SegmentPosition UnbErsteller { get; } = new SegmentPosition(2, 0);
        /// <summary>
        /// In UNB+UNOC:3+sender+recipient+date:time the syntax identifier is data element 1, so the
        /// sender is 2 and the recipient 3.
        /// </summary>
        public SegmentPosition UnbEmpfaenger { get; } = new SegmentPosition(3, 0);
        public SegmentPosition UnbErstellDatum { get; } = new SegmentPosition(4, 0);
        /// <summary>
        /// Date and time share data element 4 as components 0 and 1.
        /// </summary>
        public SegmentPosition UnbErstellZeit { get; } = new SegmentPosition(4, 1);

        /// <summary>Referenz (0062), Nachrichtentyp (0065), Freigabe (0054).</summary>
        public SegmentPosition UnhNachrichtenId { get; } = new SegmentPosition(1, 0);
        public SegmentPosition UnhNachrichtentyp { get; } = new SegmentPosition(2, 0);
        /// <summary>
        /// In UNH+ref+PRICAT:D:01B, component 2 of element 2 is the release, which
        /// EdifactWandlerSchluessel compares with 01B.
        /// </summary>
        public SegmentPosition UnhVersion { get; } = new SegmentPosition(2, 2);

        /// <summary>Anzahl der Segmente der Nachricht (0074).</summary>
        public SegmentPosition UntAnzahlSegmente { get; } = new SegmentPosition(1, 0);

        /// <summary>Dokumentcode (1001), -name (1000), -nummer (1004), Funktion (1225).</summary>
        public SegmentPosition BgmDokumentenCode { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// Component 3 of element 1 holds the document name beside the code at component 0.
        /// </summary>
        public SegmentPosition BgmDokumentenName { get; } = new SegmentPosition(1, 3);
        public SegmentPosition BgmDokumentenNummer { get; } = new SegmentPosition(2, 0);
        public SegmentPosition BgmNachrichtenFunktion { get; } = new SegmentPosition(3, 0);

        /// <summary>Funktion (2005), Wert (2380), Format (2379).</summary>
        public SegmentPosition DtmDatumsFunktion { get; } = new SegmentPosition(1, 0);
        public SegmentPosition DtmDatumsWert { get; } = new SegmentPosition(1, 1);
        public SegmentPosition DtmDatumsFormat { get; } = new SegmentPosition(1, 2);

        /// <summary>Art (1153) und Wert (1154) der Referenz.</summary>
        public SegmentPosition RffReferenzArt { get; } = new SegmentPosition(1, 0);
        public SegmentPosition RffReferenzWert { get; } = new SegmentPosition(1, 1);
        /// <summary>
        /// Same position as RffReferenzWert, so both read the reference value.
        /// </summary>
        public SegmentPosition RffKatalognummer { get; } = new SegmentPosition(1, 1);

        /// <summary>Rolle (3035) und GLN (3039).</summary>
        public SegmentPosition NadGlnTyp { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// The GLN is component 0 of element 2, after the party role in element 1.
        /// </summary>
        public SegmentPosition NadGln { get; } = new SegmentPosition(2, 0);

        /// <summary>Währung (6345).</summary>
        public SegmentPosition CuxWaehrung { get; } = new SegmentPosition(1, 1);

        /// <summary>Steuersatz (5278).</summary>
        public SegmentPosition TaxMwStProzent { get; } = new SegmentPosition(5, 3);

        /// <summary>Produktgruppenart (5379) und -nummer (5389), hier das Verkaufsland.</summary>
        public SegmentPosition PgiNachrichtentyp { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// In PGI the product group number in element 2 is taken as the sales country.
        /// </summary>
        public SegmentPosition PgiVerkaufsland { get; } = new SegmentPosition(2, 0);

        /// <summary>Zeilennummer (1082), Aktion (1229), EAN (7140), Unterzeile (5495) mit ihrer Oberzeile (1082).</summary>
        public SegmentPosition LinArtikelPos { get; } = new SegmentPosition(1, 0);
        public SegmentPosition LinAktion { get; } = new SegmentPosition(2, 0);
        public SegmentPosition LinEan { get; } = new SegmentPosition(3, 0);
        /// <summary>
        /// For LIN+2++ean:EN+1:1 this reads the sub-line indicator 1, which
        /// EdifactWandlerSchluessel treats as an assortment line. Component 1 next to it is the
        /// parent line number read by LinDisplayartikelPos.
        /// </summary>
        public SegmentPosition LinSortimentOderPosition { get; } = new SegmentPosition(4, 0);
        public SegmentPosition LinDisplayartikelPos { get; } = new SegmentPosition(4, 1);

        /// <summary>Funktion (4347), Nummer (7140), Art (7143), Code-Liste (1131).</summary>
        public SegmentPosition PiaTypCodeId { get; } = new SegmentPosition(1, 0);
        public SegmentPosition PiaNutzwert { get; } = new SegmentPosition(2, 0);
        /// <summary>
        /// In PIA+5+number:SSS the code SSS sits at component 1 of element 2, next to the number at
        /// component 0.
        /// </summary>
        public SegmentPosition PiaFeld1Code { get; } = new SegmentPosition(2, 1);
        public SegmentPosition PiaFeld2Code { get; } = new SegmentPosition(2, 2);

        /// <summary>Format (7077), Merkmal (7081) und die Komponenten der Beschreibung (C273).</summary>
        public SegmentPosition ImdCode { get; } = new SegmentPosition(1, 0);
        public SegmentPosition ImdAttribut { get; } = new SegmentPosition(2, 0);
        /// <summary>
        /// The five description components follow the format code in element 1 and the
        /// characteristic in element 2.
        /// </summary>
        public SegmentPosition ImdWertPos0 { get; } = new SegmentPosition(3, 0);
        public SegmentPosition ImdWertPos1 { get; } = new SegmentPosition(3, 1);
        public SegmentPosition ImdWertPos2 { get; } = new SegmentPosition(3, 2);
        public SegmentPosition ImdWertPos3 { get; } = new SegmentPosition(3, 3);
        public SegmentPosition ImdWertPos4 { get; } = new SegmentPosition(3, 4);

        /// <summary>Mengenart (6063) und Menge (6060).</summary>
        public SegmentPosition QtyTyp { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// QTY+53:10 gives kind 53 and quantity 10 from the same element.
        /// </summary>
        public SegmentPosition QtyMenge { get; } = new SegmentPosition(1, 1);

        /// <summary>Preisart (5125) und Preis (5118).</summary>
        public SegmentPosition PriPreisTyp { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// PRI+AAA:12.50 gives price kind AAA and price 12.50, still as text.
        /// </summary>
        public SegmentPosition PriPreis { get; } = new SegmentPosition(1, 1);

        /// <summary>Ursprungsland (3239) und Sonderbedingung (4183).</summary>
        public SegmentPosition AliUrsprungsland { get; } = new SegmentPosition(1, 0);
        public SegmentPosition AliNachlieferung { get; } = new SegmentPosition(3, 0);
        /// <summary>
        /// Same position as AliNachlieferung, so both read the special condition.
        /// </summary>
        public SegmentPosition AliSonderkondition { get; } = new SegmentPosition(3, 0);

        /// <summary>Maßart (6311), Maß (6313), Wert (6314).</summary>
        public SegmentPosition MeaTypCodeId { get; } = new SegmentPosition(1, 0);
        public SegmentPosition MeaFeldCode { get; } = new SegmentPosition(2, 0);
        /// <summary>
        /// In MEA+PD+AAA+KGM:5 the value 5 is component 1 of element 3, after the unit.
        /// </summary>
        public SegmentPosition MeaNutzwert { get; } = new SegmentPosition(3, 1);

        /// <summary>Textbezug (4451), Textart (4441), Stelle (3055) und die Texte (4440).</summary>
        public SegmentPosition FtxCode { get; } = new SegmentPosition(1, 0);
        /// <summary>
        /// From element 3, components 0 and 2 are read.
        /// </summary>
        public SegmentPosition FtxAttribut0 { get; } = new SegmentPosition(3, 0);
        public SegmentPosition FtxAttribut2 { get; } = new SegmentPosition(3, 2);
        /// <summary>
        /// Up to three free texts are read from element 4, components 0 to 2.
        /// </summary>
        public SegmentPosition FtxWertPos0 { get; } = new SegmentPosition(4, 0);
        public SegmentPosition FtxWertPos1 { get; } = new SegmentPosition(4, 1);
        public SegmentPosition FtxWertPos2 { get; } = new SegmentPosition(4, 2);
    }
}
