/*
 * Maps one IMD segment of a price catalogue onto fields of the current position. The code element
 * picks one of two branches. "C" entries are keyed by the attribute and mostly store the value
 * from position 0. "F" entries are keyed by the attribute and store the text from position 3, or
 * positions 3 and 4 for DSC. Within most attributes, the qualifier in position 2 decides which
 * target field is used. Every write also records the field name in the shared Tabellenfeld.
 * Unrecognised attributes or qualifiers are logged as errors and leave the position unchanged,
 * while an empty code throws.
 */
using System;
using System.IO;

namespace ElvoNex.Implementationen.WebService.PricatImport.DCC
{
    public class ImdWandler : PricatSegmentWandlerBasis
    {
        #region Felder

        /// <summary>
        /// The two accepted IMD codes. Any other non-empty code passes the check in
        /// _PruefeDieDatenDesSegments but matches neither branch, so nothing is stored.
        /// </summary>
        private const string _ImdFormatC = "C";
        private const string _ImdFormatF = "F";

        /// <summary>
        /// Attribute values for the C branch. _AttributFarbe is also used in the F branch, where it
        /// stores a colour description from position 3 instead of a colour code from position 0.
        /// </summary>
        private const string _AttributGroesse = "98";
        private const string _AttributFarbe = "35";
        private const string _AttributMaterialId = "27";

        private const string _AttributGroessengang = "SGR";

        /// <summary>
        /// Pairs of position-0 values for the C branch with an empty attribute. ORU/NO, NOS/NOT and
        /// IN/NIN become booleans that are true only for the first value of each pair, while CU/DU
        /// is stored as text.
        /// </summary>
        private const string _AttributBestelleinheitOru = "ORU";
        private const string _AttributBestelleinheitNo = "NO";

        private const string _AttributEinheitCu = "CU";
        private const string _AttributEinheitDu = "DU";

        private const string _AttributNosAktiv = "NOS";
        private const string _AttributNosInaktiv = "NOT";

        private const string _AttributLiefMaterial = "MD";
        private const string _AttributArtikelName = "ANM";
        private const string _AttributMarke = "BRN";
        private const string _AttributHerstGln = "MNF";
        private const string _AttributBildName = "XB2";
        private const string _AttributFakturierEinheit = "IN";
        private const string _AttributNichtFakturierEinheit = "NIN";
        /// <summary>
        /// UP5, UP7, UP8 and UP9 are accepted in the F branch but stored nowhere, so they are
        /// neither written nor logged.
        /// </summary>
        private const string _AttributDsc = "DSC";
        private const string _AttributUp5 = "UP5";
        private const string _AttributUp7 = "UP7";
        private const string _AttributUp8 = "UP8";
        private const string _AttributUp9 = "UP9";

        /// <summary>
        /// Qualifier values compared against position 2 to choose between supplier and FEDAS target
        /// fields. "92" is accepted only for colour, and then ignored.
        /// </summary>
        private const string _ImdLieferant = "91";
        private const string _ImdUnbekannt = "92";
        private const string _ImdFedas = "89";

        /// <summary>
        /// Code element of the segment; only C or F leads to a value being stored.
        /// </summary>
        private string _ImdCode;

        private string _ImdAttribut;

        /// <summary>
        /// Values read from the segment. _ImdWertPos0 carries the value for the C branch,
        /// _ImdWertPos2 the qualifier, and _ImdWertPos3/_ImdWertPos4 the text for the F branch.
        /// </summary>
        private string _ImdWertPos0;
        private string _ImdWertPos1;
        private string _ImdWertPos2;
        private string _ImdWertPos3;
        private string _ImdWertPos4;

        #endregion

        #region Methoden

        /// <summary>
        /// Order matters: the fields must be read before the code is checked, and the check throws
        /// before anything is stored when the code is empty.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            this._LiesDieBenoetigtenWerteAusDemSegment();
            this._PruefeDieDatenDesSegments();
            this._SpeichereDieAttributeInDerPrip();
        }

        private void _SpeichereDieAttributeInDerPrip()
        {
            switch (_ImdCode) 
            {
                case _ImdFormatC:
                    this._SpeichereImpMitFormatC();
                    break;
                case _ImdFormatF:
                    this._SpeichereImdMitFormatF();
                    break;
            }
        }

        /// <summary>
        /// Dispatches on the attribute for free-text entries. Unknown attributes are logged with
        /// the whole segment text, and the segment is otherwise ignored.
        /// </summary>
        private void _SpeichereImdMitFormatF()
        {
            switch (this._ImdAttribut)
            {
                case _AttributFarbe:
                    this._SpeichereLieferantenFarbeBez();
                    break;
                case _AttributLiefMaterial:
                    this._SpeichereLieferantenMaterialBez();
                    break;
                case _AttributArtikelName:
                    this._SpeichereArtikelName();
                    break;
                case _AttributMarke:
                    this._SpeichereMarke();
                    break;
                case _AttributHerstGln:
                    this._SpeichereHerstellerGln();
                    break;
                case _AttributBildName:
                    this._SpeichereBildName();
                    break;
                case _AttributDsc:
                    this._SpeichereDsc();
                    break;
                case _AttributUp5:
                case _AttributUp7:
                case _AttributUp8:
                case _AttributUp9:
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Unbekanntes Attribut im Imd-Segment " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// Joins positions 3 and 4 without a separator, so a description split across both elements
        /// is rebuilt as one string; e.g. "Blue cotton " + "shirt" becomes "Blue cotton shirt".
        /// </summary>
        private void _SpeichereDsc()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_beschreibung = this._ImdWertPos3 + this._ImdWertPos4;
                    this._EdifactDaten.Tabellenfeld = "prip_beschreibung";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "DSC im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    return;
            }
        }

        /// <summary>
        /// Like most F attributes, only qualifier 91 is accepted. The picture name is taken from
        /// position 3, and position 4 is not used.
        /// </summary>
        private void _SpeichereBildName()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_bildname = this._ImdWertPos3;
                    this._EdifactDaten.Tabellenfeld = "prip_bildname";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Bildname im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// Unlike the other F attributes, the manufacturer GLN is taken from position 0 and stored
        /// without checking the qualifier in position 2.
        /// </summary>
        private void _SpeichereHerstellerGln()
        {
            this._Position.prip_gln_hersteller = this._ImdWertPos0;
            this._EdifactDaten.Tabellenfeld = "prip_gln_hersteller";
        }

        private void _SpeichereMarke()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_marke = this._ImdWertPos3;
                    this._EdifactDaten.Tabellenfeld = "prip_marke";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Markenname im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        private void _SpeichereArtikelName()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_artikelname = this._ImdWertPos3;
                    this._EdifactDaten.Tabellenfeld = "prip_artikelname";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Artikelbezeichnung im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        private void _SpeichereLieferantenMaterialBez()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_lief_material = this._ImdWertPos3;
                    this._EdifactDaten.Tabellenfeld = "prip_lief_material";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Materialbezeichnung im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        private void _SpeichereLieferantenFarbeBez()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_lief_farbe_bez = this._ImdWertPos3;
                    this._EdifactDaten.Tabellenfeld = "prip_lief_farbe_bez";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Farbbezeichnung im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// Checks the attribute in a fixed order. An empty or null attribute sends the segment to
        /// _SpeichereWeitereAttribute, which decides on position 0 instead. Unknown attributes are
        /// logged with only the attribute value, not the whole segment.
        /// </summary>
        private void _SpeichereImpMitFormatC()
        {
            if (string.IsNullOrEmpty(this._ImdAttribut))
            {
                this._SpeichereWeitereAttribute();
            }
            else if (this._ImdAttribut == _AttributGroesse)
            {
                this._SpeichereGroesse();
            }
            else if (this._ImdAttribut == _AttributFarbe)
            {
                this._SpeichereFarbe();
            }
            else if (this._ImdAttribut == _AttributMaterialId)
            {
                this._SpeichereMaterial();
            }
            else if (this._ImdAttribut == _AttributGroessengang)
            {
                this._SpeichereGroessengang();
            }
            else
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Unbekanntes Attribut im Imd-Segment " + this._ImdAttribut, null, "Pricatimport", null);
            }
        }

        /// <summary>
        /// Qualifier 91 writes the supplier size range and 89 the FEDAS size range. Any other
        /// qualifier is logged, and nothing is stored.
        /// </summary>
        private void _SpeichereGroessengang()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._SpeichereLiefGg();
                    break;
                case _ImdFedas:
                    this._SpeichereFedasGg();
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Größengang im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// Trims the value, then keeps at most 15 characters. A value of 18 characters after
        /// trimming is cut to its first 15, while a shorter one is kept whole.
        /// </summary>
        private void _SpeichereFedasGg()
        {
            var _fedasGg = this._ImdWertPos0.Trim();

            this._Position.prip_fedas_gg = _fedasGg.Substring(0, Math.Min(15, _fedasGg.Length));
            this._EdifactDaten.Tabellenfeld = "prip_fedas_gg";
        }

        /// <summary>
        /// Same trimming and 15-character limit as _SpeichereFedasGg, but for the supplier size
        /// range.
        /// </summary>
        private void _SpeichereLiefGg()
        {
            var _liefGg = this._ImdWertPos0.Trim();

            this._Position.prip_lief_gg = _liefGg.Substring(0, Math.Min(15, _liefGg.Length));
            this._EdifactDaten.Tabellenfeld = "prip_lief_gg";
        }

        private void _SpeichereMaterial()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._Position.prip_material_id = this._ImdWertPos0;
                    this._EdifactDaten.Tabellenfeld = "prip_material_id";
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Material ID im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// Qualifier 91 stores the supplier colour code and 89 the EAS colour field. 92 is accepted
        /// and dropped without a log entry, and any other qualifier is logged.
        /// </summary>
        private void _SpeichereFarbe()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._SpeichereLiefFarbe();
                    break;
                case _ImdFedas:
                    this._SpeichereEasFarbe();
                    break;
                case _ImdUnbekannt:
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Farbe im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        private void _SpeichereEasFarbe()
        {
            // Stored as read, without the trimming or length limit applied to the size range
            // values.
            this._Position.prip_eas_farbe = this._ImdWertPos0;
            this._EdifactDaten.Tabellenfeld = "prip_eas_farbe";
        }

        private void _SpeichereLiefFarbe()
        {
            this._Position.prip_lief_farbe = this._ImdWertPos0;
            this._EdifactDaten.Tabellenfeld = "prip_lief_farbe";
        }

        /// <summary>
        /// Chooses the target by the value itself in position 0, since C entries without an
        /// attribute carry only a code. A value outside the four pairs is logged and ignored.
        /// </summary>
        private void _SpeichereWeitereAttribute()
        {
            if (this._ImdWertPos0 == _AttributBestelleinheitOru || this._ImdWertPos0 == _AttributBestelleinheitNo)
            {
                this._SpeichereBestellEinheit();
            }
            else if (this._ImdWertPos0 == _AttributEinheitCu || this._ImdWertPos0 == _AttributEinheitDu)
            {
                this._SpeichereEinheit();
            }
            else if (this._ImdWertPos0 == _AttributNosAktiv || this._ImdWertPos0 == _AttributNosInaktiv)
            {
                this._SpeichereNosArtikel();
            }
            else if (this._ImdWertPos0 == _AttributFakturierEinheit || this._ImdWertPos0 == _AttributNichtFakturierEinheit)
            {
                this._SpeichereFakturierEinheit();
            }
            else
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Unbekanntes Attribut im IMD-Segment: " + this._Segment, null, "Pricatimport", null);
            }
        }
        /// <summary>
        /// True for IN and false for NIN; the caller only gets here with one of these two values.
        /// </summary>
        private void _SpeichereFakturierEinheit()
        {
            this._Position.prip_fakturiereinheit = this._ImdWertPos0 == _AttributFakturierEinheit;
            this._EdifactDaten.Tabellenfeld = "prip_fakturiereinheit";
        }
        /// <summary>
        /// True for NOS and false for NOT.
        /// </summary>
        private void _SpeichereNosArtikel()
        {
            this._Position.prip_nos_aktiv = this._ImdWertPos0 == _AttributNosAktiv;
            this._EdifactDaten.Tabellenfeld = "prip_nos_aktiv";
        }

        /// <summary>
        /// Stores the code text itself, CU or DU, not a flag.
        /// </summary>
        private void _SpeichereEinheit()
        {
            this._Position.prip_eveinheit = this._ImdWertPos0;
            this._EdifactDaten.Tabellenfeld = "prip_eveinheit";
        }

        /// <summary>
        /// True for ORU and false for NO.
        /// </summary>
        private void _SpeichereBestellEinheit()
        {
            this._Position.prip_bestelleinheit = this._ImdWertPos0 == _AttributBestelleinheitOru;
            this._EdifactDaten.Tabellenfeld = "prip_bestelleinheit";
        }

        /// <summary>
        /// Qualifier 91 stores the supplier size and 89 the FEDAS size; other qualifiers are
        /// logged.
        /// </summary>
        private void _SpeichereGroesse()
        {
            switch (this._ImdWertPos2)
            {
                case _ImdLieferant:
                    this._SpeichereLiefGroesse();
                    break;
                case _ImdFedas:
                    this._SpeichereFedasGroesse();
                    break;
                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.error, "Artikelgröße im IMD-Segment kann nicht zugeordnet werden : " + this._Segment, null, "Pricatimport", null);
                    break;
            }
        }

        /// <summary>
        /// A null or empty value becomes an empty string; otherwise surrounding whitespace is
        /// removed, e.g. " 42 " is stored as "42".
        /// </summary>
        private void _SpeichereFedasGroesse()
        {
            this._Position.prip_fedas_groesse = string.IsNullOrEmpty(this._ImdWertPos0) 
                ? string.Empty 
                : this._ImdWertPos0.Trim();
            
            this._EdifactDaten.Tabellenfeld = "prip_fedas_groesse";
        }

        private void _SpeichereLiefGroesse()
        {
            this._Position.prip_lief_groesse = string.IsNullOrEmpty(this._ImdWertPos0)
                ? string.Empty
                : this._ImdWertPos0.Trim();

            this._EdifactDaten.Tabellenfeld = "prip_lief_groesse";
        }

        /// <summary>
        /// Only an empty or missing code is rejected here, with an exception that leaves the
        /// position untouched. The attribute and the values are not validated.
        /// </summary>
        private void _PruefeDieDatenDesSegments()
        {
            if (string.IsNullOrEmpty(this._ImdCode))
            {
                throw new System.IO.InvalidDataException("Unbekannter Code im Imd-Segment");
            }
        }

        /// <summary>
        /// Reads every needed element through the segment positions configured for IMD. Each call
        /// looks up one group/element pair of the current segment.
        /// </summary>
        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            this._ImdCode = this._Segment.ErmittleWert(this._SegmentPositionen.ImdCode.Gruppe, this._SegmentPositionen.ImdCode.Element);
            this._ImdAttribut = this._Segment.ErmittleWert(this._SegmentPositionen.ImdAttribut.Gruppe, this._SegmentPositionen.ImdAttribut.Element);
            this._ImdWertPos0 = this._Segment.ErmittleWert(this._SegmentPositionen.ImdWertPos0.Gruppe, this._SegmentPositionen.ImdWertPos0.Element);
            this._ImdWertPos1 = this._Segment.ErmittleWert(this._SegmentPositionen.ImdWertPos1.Gruppe, this._SegmentPositionen.ImdWertPos1.Element);
            this._ImdWertPos2 = this._Segment.ErmittleWert(this._SegmentPositionen.ImdWertPos2.Gruppe, this._SegmentPositionen.ImdWertPos2.Element);
            this._ImdWertPos3 = this._Segment.ErmittleWert(this._SegmentPositionen.ImdWertPos3.Gruppe, this._SegmentPositionen.ImdWertPos3.Element);
            this._ImdWertPos4 = this._Segment.ErmittleWert(this._SegmentPositionen.ImdWertPos3.Gruppe, this._SegmentPositionen.ImdWertPos4.Element);
        }

        #endregion
    }
}
