/*
 * Reads one IMD segment into the current position object _Position and records the name of the
 * written column in _EdifactDaten.Tabellenfeld. _LiesDieWerteAusDemSegment runs three steps in a
 * fixed order. First it reads the format code, the attribute and five value slots into fields.
 * Then it validates the format code. Last it dispatches on format code and attribute to a small
 * store method that copies one value slot into one prip_ column. The fields are the only state the
 * steps share, so reading must come first. Every rejection goes through _SchreibeLogUndFahreFort,
 * which throws; the catch in _LiesDieWerteAusDemSegment turns that into an error log entry and
 * drops the rest of the segment.
 */
using ElvoNex.Tools.Extensions;
using GlobaleDefinitionen.Backend.Logging;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    /// <summary>
    /// Converter for IMD segments. _Segment, _SegmentPositionen, _Position and _EdifactDaten are
    /// not declared here and come from PricatSegmentWandlerBasis; the private fields below hold
    /// only the values of the segment currently being read.
    /// </summary>
    public class ImdWandler : PricatSegmentWandlerBasis
    {
        #region constants

        /// <summary>
        ///     Format A
        ///     Buyer's article number
        /// </summary>
        private const string _ImdFormatA = "A";

        /// <summary>
        ///     Format B
        ///     Description (Artikelbezeichnung)
        ///     Inneres einer Description (Farbe mit 9,91,92,93)
        /// </summary>
        private const string _ImdFormatB = "B";

        /// <summary>
        ///     Format C
        ///     Liefereinheit
        /// </summary>
        private const string _ImdFormatC = "C";

        /// <summary>
        ///     Format D
        ///     Buyer's article number
        /// </summary>
        private const string _ImdFormatD = "D";

        /// <summary>
        ///     Format F
        ///     Attribute mit LIA
        ///     Center of Bit 42 or Bits 42-43
        /// </summary>
        private const string _ImdFormatF = "F";

        /// <summary>
        ///     Attribut 35
        ///     Farbe
        /// </summary>
        private const string _AttributFarbe = "35";

        /// <summary>
        ///     Attribut 98
        ///     Größe
        /// </summary>
        private const string _AttributGroesse = "98";

        /// <summary>
        ///     Attribut ART
        ///     Artikelgruppen
        /// </summary>
        private const string _AttributArtikelgruppen = "ART";

        /// <summary>
        ///     Attribut BRN
        ///     Marke/Brand Name
        /// </summary>
        private const string _AttributMarke = "BRN";

        /// <summary>
        ///     Attribut DOC
        ///     Link Document
        /// </summary>
        private const string _AttributDokumentUrl = "DOC";

        /// <summary>
        ///     Attribut DSC
        ///     Artikelbezeichnung, Farbbezeichnung "black"
        /// </summary>
        private const string _AttributDescription = "DSC";

        /// <summary>
        ///     Attribut FIC
        ///     Subsize, medium
        /// </summary>
        private const string _AttributSubsize = "FIC";

        /// <summary>
        ///     Attribut MD
        ///     Lieferanten Material
        /// </summary>
        private const string _AttributLiefMaterial = "MD";

        /// <summary>
        ///     Attribut MNF
        ///     Hersteller GLN
        /// </summary>
        private const string _AttributHerstGln = "MNF";

        /// <summary>
        ///     Attribut PAT
        ///     Muster / Pattern
        /// </summary>
        private const string _AttributPattern = "PAT";

        /// <summary>
        ///     Attribut PIC
        ///     Link Image
        /// </summary>
        private const string _AttributPictureUrl = "PIC";

        /// <summary>
        ///     Attribut SEA
        ///     Saisonbezeichnung, Spring/Summer 2004
        /// </summary>
        private const string _AttributSeason = "SEA";

        /// <summary>
        ///     Attribut STE
        ///     Model
        /// </summary>
        private const string _AttributModel = "STE";

        /// <summary>
        ///     Attribut TGA
        ///     Target Area
        /// </summary>
        private const string _AttributTargetArea = "TGA";

        /// <summary>
        ///     Attribut WWW
        ///     Website Reference
        /// </summary>
        private const string _AttributWebsiteReference = "WWW";

        /// <summary>
        ///     Attribut ANM
        ///     AnmerkungenB
        /// </summary>
        private const string _AttributAnm = "ANM";

        /// <summary>
        ///     Attribut CU
        ///     Consumer unit
        /// </summary>
        private const string _AttributLiefereinheitConsumerunit = "CU";

        /// <summary>
        ///     Attribut DL
        ///     Deliverable
        /// </summary>
        private const string _AttributDeliverable = "DL";

        /// <summary>
        ///     Attribut ND
        ///     Not Deliverable
        /// </summary>
        private const string _AttributNotDeliverable = "ND";

        /// <summary>
        ///     Attribut OR
        ///     Orderable
        /// </summary>
        private const string _AttributOrderable = "OR";

        /// <summary>
        ///     Attribut NO
        ///     Not Orderable
        /// </summary>
        private const string _AttributNotOrderable = "NO";

        /// <summary>
        ///     code
        ///     EAN. UCC intl. article numbering associaton
        /// </summary>
        private const string _DescriptionEanIntArticleNumberingAssociation = "9";

        /// <summary>
        ///     code
        ///     Assigned by seller or sellers agent
        /// </summary>
        private const string _DescriptionAssignedBySellerOrSellersAgent = "91";

        /// <summary>
        ///     code
        ///     Assigned by buyer or buyers agent
        /// </summary>
        private const string _DescriptionAssignedByBuyerOrBuyersAgent = "92";

        /// <summary>
        ///     code
        ///     Assigned by seller based on code e.g. EAS colour, EAS size
        /// </summary>
        private const string _DescriptionAssignedBySector = "93";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextKeinImdFormat = "Kein ImdFormat im Imd-Segment: '{0}'";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextUnbekannterImdFormat = "Unbekannter ImdFormat '{0}' im Imd-Segment";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextKeinImdAttribute = "Kein Attribut im Imd-Segment: '{0}'";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextUnbekanntesAttribut = "Unbekanntes Attribut '{0}' im Imd-Segment";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextKeinTabellenfeldVorhanden =
            "Noch kein Tabellenfeld für Werte in ImdSegment '{0}' vorhanden";

        /// <summary>
        ///     Text von LogEintrag
        /// </summary>
        private const string _LogtextKeineInfosFuerDieseFormatVorhanden =
            "Noch keine Infos für Format '{0}' in Segment vorhanden";

        /// <summary>
        ///     Beginn für Url Pfad
        /// </summary>
        private const string _Http = "http";

        #endregion

        #region fields

        /// <summary>
        ///     Format Code im Segment
        /// </summary>
        private string _ImdCode;


        /// <summary>
        ///     Attribut im Segment
        /// </summary>
        private string _ImdAttribut;

        /// <summary>
        ///     Wert1 im Segment
        /// </summary>
        private string _ImdWertPos0;

        /// <summary>
        ///     Wert2 im Segment
        /// </summary>
        private string _ImdWertPos1;

        /// <summary>
        ///     Wert3 im Segment
        /// </summary>
        private string _ImdWertPos2;

        /// <summary>
        ///     Wert4 im Segment
        /// </summary>
        private string _ImdWertPos3;

        /// <summary>
        ///     Wert5 im Segment
        /// </summary>
        private string _ImdWertPos4;

        #endregion

        #region methods

        /// <summary>
        ///     Methode zum lesen der Werten in dem aktuellen Segment.
        ///     Je nachdem welche Segment zuerst kommt unterschiedliche Speicher
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            // Every exception from the three steps ends up in the catch below, including the
            // deliberate ones from _SchreibeLogUndFahreFort, so no exception leaves this method
            // and a rejected segment writes nothing further.
            try
            {
                // Must run first, because the check and store steps read only the fields that this
                // call fills.
                _LiesDieBenoetigtenWerteAusDemSegment();
                // Throws if the format code is missing or unknown, so the store step only ever
                // sees A, B, C, D or F.
                _PruefeDieDatenDesSegments();
                // May still throw for an unknown attribute or an unsupported qualifier; fields set
                // before the throw stay set on _Position.
                _SpeichereDieAttributeInDerPrip();
            }
            catch (System.Exception ex)
            {
                // Only the message text is logged at level Fehler; the exception object itself is
                // not passed on.
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, ex.Message, null, "Pricatimport", null);
            }
        }
        
        /// <summary>
        /// Overwrites all seven fields on every call, so no values carry over from a previous
        /// segment.
        /// </summary>
        private void _LiesDieBenoetigtenWerteAusDemSegment()
        {
            //Werte vom Segment holen
            _ImdCode = _Segment.ErmittleWert(_SegmentPositionen.ImdCode.Gruppe, _SegmentPositionen.ImdCode.Element);
            // Attribute such as "35" (colour) or "98" (size). Format C uses it to choose between
            // the attribute path and the status-code path in slot 0.
            _ImdAttribut = _Segment.ErmittleWert(_SegmentPositionen.ImdAttribut.Gruppe, _SegmentPositionen.ImdAttribut.Element);
            // Value slots 0 to 4. The store methods read slot 2 as the code-list qualifier (9, 91,
            // 92, 93), slot 3 as the usual payload and slot 0 for format C. Slot 4 is read only
            // when a URL is rejoined.
            _ImdWertPos0 = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos0.Gruppe, _SegmentPositionen.ImdWertPos0.Element);
            _ImdWertPos1 = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos1.Gruppe, _SegmentPositionen.ImdWertPos1.Element);
            _ImdWertPos2 = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos2.Gruppe, _SegmentPositionen.ImdWertPos2.Element);
            _ImdWertPos3 = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos3.Gruppe, _SegmentPositionen.ImdWertPos3.Element);
            _ImdWertPos4 = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos3.Gruppe, _SegmentPositionen.ImdWertPos4.Element);
        }

        /// <summary>
        /// A missing code uses the message without an argument, so _SchreibeLogUndFahreFort fills
        /// {0} with the whole segment; an unknown code is put into the message itself.
        /// </summary>
        private void _PruefeDieDatenDesSegments()
        {
            // IsNullOrEmpty treats null and "" alike: both count as missing.
            if (string.IsNullOrEmpty(_ImdCode))
                _SchreibeLogUndFahreFort(_LogtextKeinImdFormat);
            else
            {
                // The comparison is case-sensitive and ordinal, so "c" is rejected as an unknown
                // format.
                if (_ImdCode != _ImdFormatA && _ImdCode != _ImdFormatB && _ImdCode != _ImdFormatC &&
                    _ImdCode != _ImdFormatD && _ImdCode != _ImdFormatF)
                    _SchreibeLogUndFahreFort(_LogtextUnbekannterImdFormat, _ImdCode);
            }
        }

        /// <summary>
        /// Formats A and D pass the check but are not stored: they throw "Noch keine Infos für
        /// Format" with the code. Other values cannot get here because _PruefeDieDatenDesSegments
        /// has already thrown.
        /// </summary>
        private void _SpeichereDieAttributeInDerPrip()
        {
            switch (_ImdCode)
            {
                case _ImdFormatC:
                    _SpeichereImdMitFormatC();
                    break;
                case _ImdFormatF:
                    _SpeichereImdMitFormatF();
                    break;
                case _ImdFormatB:
                    _SpeichereImdMitFormatB();
                    break;
                case _ImdFormatA:
                case _ImdFormatD:
                    _SchreibeLogUndFahreFort(_LogtextKeineInfosFuerDieseFormatVorhanden, _ImdCode);
                    break;
            }
        }


        /// <summary>
        /// Format B handles only attribute 35 (colour). A missing attribute throws the "Kein
        /// Attribut" text with the whole segment, and any other attribute throws the "Unbekanntes
        /// Attribut" text with its value.
        /// </summary>
        private void _SpeichereImdMitFormatB()
        {
            if (_ImdAttribut == _AttributFarbe)
                _SpeichereFarbeFuerFormatB();
            else
            {
                if (string.IsNullOrEmpty(_ImdAttribut))
                    _SchreibeLogUndFahreFort(_LogtextKeinImdAttribute);
                else
                    _SchreibeLogUndFahreFort(_LogtextUnbekanntesAttribut, _ImdAttribut);
            }
        }

        /// <summary>
        /// With an attribute present, format C uses the same dispatch as format F. _SpeichereFarbe
        /// and _SpeichereGroesse then see code C and take their value from slot 0 instead of slot
        /// 3. Without an attribute, slot 0 must hold a status code.
        /// </summary>
        private void _SpeichereImdMitFormatC()
        {
            if (!string.IsNullOrEmpty(_ImdAttribut))
                _SpeichereImdMitFormatF();
            else
            {
                // Example: an IMD with code C, no attribute and "OR" in slot 0 sets
                // prip_beschreibung to "OR" itself. An unlisted value such as "XY" throws the
                // "Unbekanntes Attribut" text naming "XY".
                switch (_ImdWertPos0)
                {
                    // All five status codes take the same action: the code text itself is written
                    // to prip_beschreibung, so a later segment that writes prip_beschreibung
                    // replaces it.
                    case _AttributLiefereinheitConsumerunit:
                        _Position.prip_beschreibung = _ImdWertPos0;
                        _EdifactDaten.Tabellenfeld = "prip_beschreibung";
                        break;
                    case _AttributDeliverable:
                        _Position.prip_beschreibung = _ImdWertPos0;
                        _EdifactDaten.Tabellenfeld = "prip_beschreibung";
                        break;
                    case _AttributNotDeliverable:
                        _Position.prip_beschreibung = _ImdWertPos0;
                        _EdifactDaten.Tabellenfeld = "prip_beschreibung";
                        break;
                    case _AttributOrderable:
                        _Position.prip_beschreibung = _ImdWertPos0;
                        _EdifactDaten.Tabellenfeld = "prip_beschreibung";
                        break;
                    case _AttributNotOrderable:
                        _Position.prip_beschreibung = _ImdWertPos0;
                        _EdifactDaten.Tabellenfeld = "prip_beschreibung";
                        break;
                    default:
                        _SchreibeLogUndFahreFort(_LogtextUnbekanntesAttribut, _ImdWertPos0);
                        break;
                }
            }
        }

        /// <summary>
        /// Reached for format F and for format C with an attribute. A null or unlisted attribute
        /// falls to default and throws; a C# string switch on null matches no case and goes to
        /// default.
        /// </summary>
        private void _SpeichereImdMitFormatF()
        {
            switch (_ImdAttribut)
            {
                case _AttributFarbe:
                    _SpeichereFarbe();
                    break;
                case _AttributGroesse:
                    _SpeichereGroesse();
                    break;
                case _AttributArtikelgruppen:
                    _SpeichereArtikelgruppen();
                    break;
                case _AttributMarke:
                    _SpeichereMarke();
                    break;
                case _AttributDokumentUrl:
                    _SpeichereDokument();
                    break;
                case _AttributDescription:
                    _SpeichereDescription();
                    break;
                case _AttributSubsize:
                    _SpeichereSubsize();
                    break;
                case _AttributLiefMaterial:
                    _SpeichereLieferantenMaterialBez();
                    break;
                case _AttributHerstGln:
                    _SpeichereHerstellerGln();
                    break;
                case _AttributPattern:
                    _SpeicherePattern();
                    break;
                case _AttributPictureUrl:
                    _SpeicherePictureUrl();
                    break;
                case _AttributSeason:
                    _SpeichereSaison();
                    break;
                case _AttributModel:
                    _SpeichereModel();
                    break;
                case _AttributTargetArea:
                    _SpeichereTargetArea();
                    break;
                case _AttributWebsiteReference:
                    _SpeichereWebsiteUrl();
                    break;
                case _AttributAnm:
                    _SpeichereAnm();
                    break;
                default:
                    _SchreibeLogUndFahreFort(_LogtextUnbekanntesAttribut, _ImdAttribut);
                    break;
            }
        }

        /// <summary>
        /// ANM stores exactly like DSC, so slot 3 lands in prip_beschreibung.
        /// </summary>
        private void _SpeichereAnm()
        {
            _SpeichereDescription();
        }
        /// <summary>
        /// Chooses by the qualifier in slot 2. There is no default, so a qualifier outside 9, 91,
        /// 92 and 93 (or none) writes nothing and raises no error.
        /// </summary>
        private void _SpeichereFarbe()
        {
            switch (_ImdWertPos2)
            {
                // Qualifier 9 writes slot 3 to prip_ean, not to a colour column; the size, group,
                // subsize, season and target-area methods do the same.
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                    // Example: C+35 with 91 and "rot" in slot 0 stores "rot". F+35 with 91 takes
                    // slot 3 instead.
                    _Position.prip_lief_farbe_bez = _ImdFormatC == _ImdCode ? _ImdWertPos0 : _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_lief_farbe_bez";
                    break;
                // Qualifier 92 throws the default "Noch kein Tabellenfeld" text with the whole
                // segment.
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                    _SchreibeLogUndFahreFort();
                    break;
                // Qualifier 93 always reads slot 0, whatever the format code.
                case _DescriptionAssignedBySector:
                    _Position.prip_eas_farbe = _ImdWertPos0;
                    _EdifactDaten.Tabellenfeld = "prip_eas_farbe";
                    break;
            }
        }

        /// <summary>
        /// Same qualifier pattern as colour: 9 goes to prip_ean, and 91 goes to prip_lief_groesse
        /// from slot 0 for format C or slot 3 otherwise. 92 and 93 throw, and any other qualifier
        /// writes nothing.
        /// </summary>
        private void _SpeichereGroesse()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                    _Position.prip_lief_groesse = _ImdFormatC == _ImdCode ? _ImdWertPos0 : _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_lief_groesse";
                    break;
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// Only qualifier 9 stores anything, into prip_ean. Qualifiers 91, 92 and 93 throw, and
        /// others are ignored.
        /// </summary>
        private void _SpeichereArtikelgruppen()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// Writes slot 3 without looking at the qualifier.
        /// </summary>
        private void _SpeichereMarke()
        {
            _Position.prip_marke = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_marke";
        }

        /// <summary>
        /// The URL in slot 3 is rejoined, but the throw that follows means no prip_ column receives
        /// it.
        /// </summary>
        private void _SpeichereDokument()
        {
            _SetzeUrlWiederZusammen();
            _SchreibeLogUndFahreFort();
        }

        /// <summary>
        /// Shared by DSC and ANM; writes slot 3 without a qualifier check.
        /// </summary>
        private void _SpeichereDescription()
        {
            _Position.prip_beschreibung = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_beschreibung";
        }

        /// <summary>
        /// Same shape as _SpeichereArtikelgruppen: only qualifier 9 stores, into prip_ean.
        /// </summary>
        private void _SpeichereSubsize()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// Slot 3 goes to prip_lief_material, whatever the qualifier.
        /// </summary>
        private void _SpeichereLieferantenMaterialBez()
        {
            _Position.prip_lief_material = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_lief_material";
        }

        /// <summary>
        /// Slot 3 goes to prip_gln_hersteller, whatever the qualifier.
        /// </summary>
        private void _SpeichereHerstellerGln()
        {
            _Position.prip_gln_hersteller = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_gln_hersteller";
        }

        /// <summary>
        /// Always throws the default message, so a PAT segment is only logged.
        /// </summary>
        private void _SpeicherePattern()
        {
            //Nicht in der Vorgabe 
            _SchreibeLogUndFahreFort();
        }

        /// <summary>
        /// Same flow as _SpeichereDokument: rejoin the URL in slot 3, then throw.
        /// </summary>
        private void _SpeicherePictureUrl()
        {
            _SetzeUrlWiederZusammen();
            _SchreibeLogUndFahreFort();
        }

        /// <summary>
        /// Qualifier 91 stores the season name and 92 the season info, both from slot 3. 9 goes to
        /// prip_ean, 93 throws, and others write nothing.
        /// </summary>
        private void _SpeichereSaison()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                    _Position.prip_saison_name = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_saison_name";
                    break;
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                    _Position.prip_saison_info = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_saison_info";
                    break;
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// STE writes slot 3 to prip_artikelname. PIA segments also write this column, so whichever
        /// segment comes later wins.
        /// </summary>
        private void _SpeichereModel()
        {
            _Position.prip_artikelname = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_artikelname";
        }


        /// <summary>
        /// Same shape as _SpeichereArtikelgruppen: only qualifier 9 stores, into prip_ean.
        /// </summary>
        private void _SpeichereTargetArea()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionEanIntArticleNumberingAssociation:
                    _Position.prip_ean = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_ean";
                    break;
                case _DescriptionAssignedBySellerOrSellersAgent:
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// Same flow as _SpeichereDokument: rejoin the URL, then throw.
        /// </summary>
        private void _SpeichereWebsiteUrl()
        {
            _SetzeUrlWiederZusammen();
            _SchreibeLogUndFahreFort();
        }

        /// <summary>
        /// Under format B only qualifier 91 stores, writing slot 3 to prip_lief_farbe_bez.
        /// Qualifiers 9, 92 and 93 throw, and any other value writes nothing.
        /// </summary>
        private void _SpeichereFarbeFuerFormatB()
        {
            switch (_ImdWertPos2)
            {
                case _DescriptionAssignedBySellerOrSellersAgent:
                    _Position.prip_lief_farbe_bez = _ImdWertPos3;
                    _EdifactDaten.Tabellenfeld = "prip_lief_farbe_bez";
                    break;
                case _DescriptionEanIntArticleNumberingAssociation:
                case _DescriptionAssignedByBuyerOrBuyersAgent:
                case _DescriptionAssignedBySector:
                    _SchreibeLogUndFahreFort();
                    break;
            }
        }

        /// <summary>
        /// Methode wenn man in der Liste einen Url hat, prüft man zuerst ob der Pfad angegeben ist und setzt man den Wert zusammen wieder.
        /// </summary>
        private void _SetzeUrlWiederZusammen()
        {
            if (_ImdWertPos3.ToUpper().Trim().StartsWith(_AttributWebsiteReference))
                return;

            if (_ImdWertPos3 == _Http)
                _ImdWertPos3 = _ImdWertPos3 + ":" + _ImdWertPos4;
        }

        /// <summary>
        ///     Methode erzeugt aus dem Logtext einen Fehler, der die Verarbeitung des Segments abbricht und protokolliert wird.
        /// </summary>
        private void _SchreibeLogUndFahreFort(string logtext = null, string segment = null)
        {
            // Called without arguments, the method uses the "Noch kein Tabellenfeld" text.
            if (string.IsNullOrEmpty(logtext))
                logtext = _LogtextKeinTabellenfeldVorhanden;
            // Fills {0} with the given value, or with the whole _Segment when none is given. A
            // text without {0} passes through unchanged.
            logtext = string.IsNullOrEmpty(segment) ? string.Format(logtext, _Segment) : string.Format(logtext, segment);

            // Throwing ends the current store path at once. The message reaches the log only
            // through the catch in _LiesDieWerteAusDemSegment.
            throw new System.Exception(logtext);
        }
        #endregion
    }
}
