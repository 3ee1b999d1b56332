/*
 * Copies one IMD segment into the current Prip position in three steps, run in a fixed order by
 * _LiesDieWerteAusDemSegment. First the code, attribute and the values at positions 0 and 3 are
 * read into fields. Then the code is checked, which only logs. Finally the code (C or F) and the
 * attribute pick one Prip field to fill and record its name in _EdifactDaten.Tabellenfeld.
 * Segments that match no case are logged as warnings or skipped, and nothing is thrown.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;



namespace ElvoNex.Implementationen.WebService.PricatImport.ECC
{
	/// <summary>
	/// List of field properties : text/code
	/// </summary>
	public class ImdWandler : PricatSegmentWandlerBasis
	{
		/// <summary>
		/// Under C every attribute takes its value from position 0. Under F the text attributes
		/// take position 3, but image name and manufacturer GLN still take position 0.
		/// </summary>
		private const string _ImdFormatC = "C";
		private const string _ImdFormatF = "F";

        /// <summary>
        /// "35" and "UP5" appear in both format branches. Under C, "35" fills prip_lief_farbe;
        /// under F it fills prip_lief_farbe_bez.
        /// </summary>
        private const string _AttributEasFarbe     = "CL";
        private const string _AttributGroesse      = "98";
        private const string _AttributWeite        = "UP5";
        /// <summary>
        /// CU and DU are never compared with the attribute. They are matched against the position 0
        /// value, and only when the attribute is empty under format C.
        /// </summary>
        private const string _AttributLiefereinheitCu = "CU";
        private const string _AttributLiefereinheitDu = "DU";
		private const string _AttributFarbe        = "35";
        private const string _AttributArtikelName  = "ANM";
        private const string _AttributLiefMaterial = "MD";
        private const string _AttributMarke        = "BRN";
        private const string _AttributModell       = "MOD";
        private const string _AttributBildName     = "XB2";
		private const string _AttributHerstGln     = "MNF";

		/// <summary>
		/// These fields are overwritten for every segment, so each handler method reads only the
		/// values of the segment currently being processed.
		/// </summary>
		private string _ImdCode;
        private string _ImdAttribut;
        private string _ImdWertPos0;
        private string _ImdWertPos3;

        /// <summary>
        /// The reads must run first, because both later steps work only on the fields. The check
        /// step only logs, so the store step runs even after a warning.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            _LiesDieBenoetigtenWerteAusDemSegment();
            _PruefeDieDatenDesSegments();
            _SpeichereDieAttributeInDerPrip();
        }
        #region LiesDieWerteAusDemSegment

        private void _LiesDieBenoetigtenWerteAusDemSegment()
	    {
            _ImdCode         = _Segment.ErmittleWert(_SegmentPositionen.ImdCode.Gruppe, _SegmentPositionen.ImdCode.Element);
            _ImdAttribut     = _Segment.ErmittleWert(_SegmentPositionen.ImdAttribut.Gruppe, _SegmentPositionen.ImdAttribut.Element);
            _ImdWertPos0     = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos0.Gruppe, _SegmentPositionen.ImdWertPos0.Element);
            _ImdWertPos3     = _Segment.ErmittleWert(_SegmentPositionen.ImdWertPos3.Gruppe, _SegmentPositionen.ImdWertPos3.Element);
        }

	    /// <summary>
	    /// An empty code logs once and returns early, which avoids a second "unknown format"
	    /// warning for the same segment.
	    /// </summary>
	    private void _PruefeDieDatenDesSegments()
	    {
            if (string.IsNullOrEmpty(_ImdCode))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Unbekannter Code im Imd-Segment : " + _Segment, null, "Pricatimport", null);
                return;
            }

            if ((_ImdCode != _ImdFormatC) && (_ImdCode != _ImdFormatF))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Unbekannter Format im Imd-Segment : " + _ImdCode, null, "Pricatimport", null);
            }
	    }

	    /// <summary>
	    /// A code other than C or F matches neither case, so nothing is stored and Tabellenfeld
	    /// keeps its previous value.
	    /// </summary>
	    private void _SpeichereDieAttributeInDerPrip()
        {
            switch (_ImdCode)
            {
                case _ImdFormatC:
                    _SpeichereImpMitFormatC();
                    return;

                case _ImdFormatF:
                    _SpeichereImdMitFormatF();
                    return;
            }
	    }

	    /// <summary>
	    /// The attribute switch comes first. An empty attribute falls through to the check below
	    /// and is handed to _SpeichereWeitereAttribute, and any other unlisted attribute is only
	    /// logged.
	    /// </summary>
	    private void _SpeichereImpMitFormatC()
        {
            switch (_ImdAttribut)
            {
                case _AttributEasFarbe:
                    _SpeichereEasFarbe();
                    return;

                case _AttributGroesse:
                    _SpeichereGroesse();
                    return;

                case _AttributWeite:
                    _SpeichereWeite();
                    return;

                case _AttributFarbe:
                    _SpeichereLiefFarbe();
                    return;
            } 

            if (string.IsNullOrEmpty(_ImdAttribut))
            {
                _SpeichereWeitereAttribute();
                return;
            }
            
            LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Unbekanntes Attribut im Imd-Segment " + _ImdAttribut, null, "Pricatimport", null);
        }

	    private void _SpeichereEasFarbe()
	    {
            _Position.prip_eas_farbe           = _ImdWertPos0;
            _EdifactDaten.Tabellenfeld        = "prip_eas_farbe";
	    }

	    private void _SpeichereGroesse()
	    {
            // Null or empty input is stored as string.Empty, not null. Otherwise the value is
            // trimmed, for example " 42 " becomes "42".
            _Position.prip_lief_groesse = string.IsNullOrEmpty(_ImdWertPos0) ? string.Empty : _ImdWertPos0.Trim();
            _EdifactDaten.Tabellenfeld          = "prip_lief_groesse";
	    }

	    private void _SpeichereLiefereinheit()
	    {
            _Position.prip_eveinheit           = _ImdWertPos0;
            _EdifactDaten.Tabellenfeld          = "prip_eveinheit";
	    }

	    /// <summary>
	    /// Example: code C, empty attribute and position 0 value "CU" give prip_eveinheit = "CU".
	    /// Any other position 0 value only produces a warning.
	    /// </summary>
	    private void _SpeichereWeitereAttribute()
	    {
            if (    (_ImdWertPos0 == _AttributLiefereinheitCu)
                 || (_ImdWertPos0 == _AttributLiefereinheitDu))
            {
                _SpeichereLiefereinheit();
                return;
            }

            LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Weitere Attribut nicht zuordnen : " + _Segment, null, "Pricatimport", null);
	    }

	    private void _SpeichereLiefFarbe()
	    {
            _Position.prip_lief_farbe           = _ImdWertPos0;
            _EdifactDaten.Tabellenfeld          = "prip_lief_farbe";
	    }

	    /// <summary>
	    /// The F branch maps eight attributes to Prip fields. The codes listed below are ignored
	    /// without a log entry, and everything else is logged.
	    /// </summary>
	    private void _SpeichereImdMitFormatF()
        {
            switch (_ImdAttribut)
            {
                case _AttributFarbe:
                    _SpeichereLieferantenFarbeBez();
                    return;

                case _AttributArtikelName:
                    _SpeichereArtikelName();
                    return;

                case _AttributLiefMaterial:
                    _SpeichereLieferantenMaterialBez();
                    return;

                case _AttributMarke:
                    _SpeichereMarke();
                    return;

                case _AttributModell:
                    _SpeichereModell();
                    return;

                case _AttributBildName:
                    _SpeichereBildName();
                    return;
					
				case _AttributHerstGln:
					_SpeichereHerstellerGln();
					return;

                case _AttributWeite:
                    _SpeichereWeite();
                    return;
			}

            var attribut = _ImdAttribut;

            // An empty attribute becomes "NULL". That value is not in the ignore list, so such a
            // segment always reaches the warning.
            if (string.IsNullOrEmpty(attribut))
                attribut = "NULL";

            if (    (attribut == "4")
                 || (attribut == "DSC")
                 || (attribut == "UP6")
                 || (attribut == "UP7")
                 || (attribut == "UP8")
                 || (attribut == "UP9"))
                return;


            LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Unbekanntes Attribut im Imd-Segment " + _Segment, null, "Pricatimport", null);
	    }

        private void _SpeichereWeite()
        {
            // This method is shared by both branches, so the format code picks the position. For
            // example, C with position 0 "W" stores "W", while F stores the position 3 value.
            _Position.prip_lief_weite = _ImdCode == "C" ? _ImdWertPos0 : _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_lief_weite";
        }

        private void _SpeichereLieferantenFarbeBez()
	    {
            _Position.prip_lief_farbe_bez = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld     = "prip_lief_farbe_bez";
	    }

        private void _SpeichereArtikelName()
        {
            _Position.prip_artikelname = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld = "prip_artikelname";
        }

        private void _SpeichereLieferantenMaterialBez()
	    {
            _Position.prip_lief_material = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld     = "prip_lief_material";
	    }

	    private void _SpeichereMarke()
        {
            _Position.prip_marke           = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld     = "prip_marke";
        }

        private void _SpeichereModell()
        {
            _Position.prip_beschreibung    = _ImdWertPos3;
            _EdifactDaten.Tabellenfeld     = "prip_beschreibung";
        }

        private void _SpeichereBildName()
        {
            _Position.prip_bildname        = _ImdWertPos0;
            _EdifactDaten.Tabellenfeld     = "prip_bildname";
        }

		private void _SpeichereHerstellerGln()
        {
            _Position.prip_gln_hersteller  = _ImdWertPos0;
            _EdifactDaten.Tabellenfeld     = "prip_gln_hersteller";
        }
        #endregion

	}
}
