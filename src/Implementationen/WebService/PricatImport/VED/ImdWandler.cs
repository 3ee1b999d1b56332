/*
 * Converts an IMD item-description segment into one field of the current position. It reads the
 * format code (B, C or F), the attribute and the first value, and rejects a missing or unknown
 * code. It then dispatches first on the code and then on the attribute to a setter, which writes
 * the field and records its name in _EdifactDaten.Tabellenfeld. Every rejection is raised as an
 * exception by _SchreibeLogUndFahreFort and turned into an error log entry by the catch in
 * _LiesDieWerteAusDemSegment, so a rejected segment writes nothing.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
	using System;
	using global::GlobaleDefinitionen;
	using ElvoNex.Implementationen.Edifact.Import;

	public class ImdWandler : PricatSegmentWandlerBasis
	{
		/// <summary>
		/// Qualifiers compared against the code and the attribute; each attribute constant is
		/// accepted only under the format code whose switch lists it.
		/// </summary>
		private const string _ImdFormatB = "B";
		private const string _ImdFormatC = "C";
		private const string _ImdFormatF = "F";
		private const string _WgruSelviro = "TPE";
		private const string _Vertriebsstatus = "VVS";
		private const string _Eveinheit = "CU";
		private const string _Eveinheit2 = "DU";
		private const string _Fakturiereinheit = "IN";
		private const string _Bestelleinheit = "ORU";
		private const string _Sortiert = "SRT";
		private const string _LiefGroesse = "98";
		private const string _EasFarbe = "35";
		private const string _Artikelname = "ANM";
		private const string _Beschreibung = "AVI";
		private const string _Marke = "BRN";
		private const string _GlnHersteller = "MNF";
		private const string _Bildname = "XB2";

		/// <summary>
		/// Message templates with one placeholder, filled by _SchreibeLogUndFahreFort with either a
		/// given value or the whole segment.
		/// </summary>
		protected const string _LogtextKeinImdFormat = "Kein ImdFormat im Imd-Segment: '{0}'";
		protected const string _LogtextKeinImdAttribute = "Kein Attribut im Imd-Segment: '{0}'";
		protected const string _LogtextUnbekannterImdFormat = "Unbekannter ImdFormat '{0}' im Imd-Segment";
		protected const string _LogtextUnbekanntesBAttribut = "Unbekanntes Attribut '{0}' im Imd-B-Segment";
		protected const string _LogtextUnbekanntesCAttribut = "Unbekanntes Attribut '{0}' im Imd-C-Segment";
		protected const string _LogtextUnbekanntesFAttribut = "Unbekanntes Attribut '{0}' im Imd-F-Segment";
		protected const string _LogtextKeinTabellenfeldVorhanden = "Noch kein Tabellenfeld für Werte in ImdSegment '{0}' vorhanden";
		protected const string _LogtextKeineInfosFuerDieseFormatVorhanden = "Noch keine Infos für Format '{0}' in Segment vorhanden";

		private string _ImdCode;
		private string _ImdAttribut;
		private string _ImdAttribut2;

		/// <summary>
		/// Read, check and store must run in this order, because each step depends on the one
		/// before. An exception from any step skips the rest and is logged here rather than passed
		/// on to the caller.
		/// </summary>
		protected override void _LiesDieWerteAusDemSegment()
		{
			try
			{
				_LiesDieBenoetigtenWerteAusDemSegment();
				_PruefeDieDatenDesSegments();
				_SpeichereDieAttributeInDerPrip();
			}
			catch (Exception igEx)
			{
				LogSchreiber.SchreibeLogEintrag(LogLevel.LogLevelFehler, igEx.Message, null, "Pricatimport");
			}
		}

		private void _PruefeDieDatenDesSegments()
		{
			// A missing code throws right here, so the unknown-code check below is reached only
			// with a non-empty code.
			if (string.IsNullOrEmpty(_ImdCode))
			{
				_SchreibeLogUndFahreFort(_LogtextKeinImdFormat);
			}

			if (_ImdCode != _ImdFormatB && _ImdCode != _ImdFormatC && _ImdCode != _ImdFormatF)
			{
				_SchreibeLogUndFahreFort(logtext: _LogtextUnbekannterImdFormat, segment: _ImdCode);
			}
		}

		private void _SpeichereDieAttributeInDerPrip()
		{
			// No default branch is needed, because the check has already thrown for any other
			// code.
			switch(_ImdCode)
			{
				case _ImdFormatB:
					_SpeichereImdMitFormatB();
					break;

				case _ImdFormatC:
					_SpeichereImpMitFormatC();
					break;

				case _ImdFormatF:
					_SpeichereImdMitFormatF();
					break;
			}
		}

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_ImdCode = _ErmittleWert(_SegmentPositionen.ImdCode);
			_ImdAttribut = _ErmittleWert(_SegmentPositionen.ImdAttribut);
			// The first value is kept separately because format C falls back to it when the
			// attribute is empty.
			_ImdAttribut2 = _ErmittleWert(_SegmentPositionen.ImdWertPos0);
		}

		private void _SpeichereImdMitFormatB()
		{
			switch(_ImdAttribut)
			{
				case _WgruSelviro:
					_SpeichereWgru();
					break;

				case _Vertriebsstatus:
					_SpeichereVertriebsstatus();
					break;

				default:
					_SchreibeLogUndFahreFort(_LogtextUnbekanntesBAttribut, _ImdAttribut);
					break;
			}
		}

		private void _SpeichereVertriebsstatus()
		{
			// Missing parts become empty strings, so pos0 "A" with no pos3 gives "A ", and if both
			// are missing the result is a single space.
			string pos0 = _ErmittleWert(_SegmentPositionen.ImdWertPos0) ?? string.Empty;
			string pos3 = _ErmittleWert(_SegmentPositionen.ImdWertPos3) ?? string.Empty;
			_Position.prip_vertriebsstatus = pos0.Trim() + " " + pos3.Trim();
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_vertriebsstatus);
		}

		private void _SpeichereWgru()
		{
			// Both the group code and its description are written, but only the code's field name
			// is recorded as Tabellenfeld.
			_Position.prip_wgru_selviro = _ErmittleWert(_SegmentPositionen.ImdWertPos0);
			_Position.prip_wgru_selviro_bez = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_wgru_selviro);
		}

		private void _SpeichereImdMitFormatF()
		{
			switch(_ImdAttribut)
			{
				case _EasFarbe:
					_SpeichereEasFarbe();
					break;

				case _Artikelname:
					_SpeichereArtikelname();
					break;

				case _Beschreibung:
					_SpeichereBeschreibung();
					break;

				case _Marke :
					_Speicheremarke();
					break;

				case _GlnHersteller:
					_SpeichereGlnHersteller();
					break;

				case _Bildname:
					_SpeichereBildname();
					break;

				default:
					_SchreibeLogUndFahreFort(_LogtextUnbekanntesFAttribut, _ImdAttribut);
					break;
			}
		}

		private void _SpeichereBildname()
		{
			_Position.prip_bildname = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_bildname);
		}

		private void _SpeichereGlnHersteller()
		{
			_Position.prip_gln_hersteller = _ErmittleWert(_SegmentPositionen.ImdWertPos0);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_gln_hersteller);
		}

		private void _Speicheremarke()
		{
			_Position.prip_marke = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_marke);
		}

		private void _SpeichereBeschreibung()
		{
			_Position.prip_beschreibung = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_beschreibung);
		}

		private void _SpeichereArtikelname()
		{
			_Position.prip_artikelname = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_artikelname);
		}

		private void _SpeichereEasFarbe()
		{
			_Position.prip_eas_farbe = _ErmittleWert(_SegmentPositionen.ImdWertPos3);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_eas_farbe);
		}

		private void _SpeichereImpMitFormatC()
		{
			// For example, an empty attribute with first value "CU" selects _SpeichereEvEinheit,
			// which then stores that same "CU".
			string wert = _ImdAttribut;

			if (string.IsNullOrEmpty(wert))
			{
				wert = _ImdAttribut2;
			}

			switch(wert)
			{
				case _Eveinheit:
				case _Eveinheit2:
					_SpeichereEvEinheit();
					break;

				case _Fakturiereinheit:
					_SpeichereFakturiereinheit();
					break;

				case _Bestelleinheit:
					_SpeichereBestelleinheit();
					break;

				case _Sortiert:
					_SpeichereSortiert();
					break;

				case _LiefGroesse:
					_SpeichereLieferantengroesse();
					break;

				default:
					_SchreibeLogUndFahreFort(_LogtextUnbekanntesCAttribut, wert);
					break;
			}
		}

		private void _SpeichereLieferantengroesse()
		{
			_Position.prip_lief_groesse = _ErmittleWert(_SegmentPositionen.ImdWertPos0);
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_lief_groesse);
		}

		/// <summary>
		/// Attributes SRT, ORU and IN carry no value of their own; their presence alone sets the
		/// flag (1 or true).
		/// </summary>
		private void _SpeichereSortiert()
		{
			_Position.prip_sortiert = 1;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_sortiert);
		}

		private void _SpeichereBestelleinheit()
		{
			_Position.prip_bestelleinheit = true;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_bestelleinheit);
		}

		private void _SpeichereFakturiereinheit()
		{
			_Position.prip_fakturiereinheit = true;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_fakturiereinheit);
		}

		private void _SpeichereEvEinheit()
		{
			string evEinheit = _ErmittleWert(_SegmentPositionen.ImdWertPos0);

			// A value that starts with "DU" is replaced by "SG". For example, "DU12" becomes "SG",
			// while "PCE" is stored unchanged.
			if (evEinheit.Substring(0, 2).Equals(_Eveinheit2))
			{
				evEinheit = "SG";
			}

			_Position.prip_eveinheit = evEinheit;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_eveinheit);
		}

		/// <summary>
		/// Trims the configured value and returns null for a missing or empty one, so callers get
		/// either null or a trimmed string. A value made only of whitespace trims to an empty
		/// string, not null.
		/// </summary>
		private string _ErmittleWert(SegmentPosition position)
		{
			string wert = _Segment.ErmittleWert(position.Gruppe, position.Element);

			if (string.IsNullOrEmpty(wert))
			{
				return null;
			}

			return wert.Trim();
		}

		/// <summary>
		/// Always throws. The text (default: the missing-format message) is formatted with the
		/// given value or, without one, with the whole segment.
		/// </summary>
		private void _SchreibeLogUndFahreFort(string logtext = null, string segment = null)
		{
			if (string.IsNullOrEmpty(logtext))
			{
				logtext = _LogtextKeinImdFormat;
			}

			logtext = string.IsNullOrEmpty(segment) ? string.Format(logtext, _Segment) : string.Format(logtext, segment);
			throw new Exception(logtext);
		}
	}
}
