/*
 * Checks RFF reference segments: it reads the reference type, reference value and catalogue
 * number, accepts only the types "ASS" and "SB", and requires at least one of the two values.
 * Every check reports by throwing from _SchreibeLogUndFahreFort, and _LiesDieWerteAusDemSegment
 * catches and logs the exception, so no field of the position is written.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
	using System;

	public class RffWandler : PricatSegmentWandlerBasis
	{
		private const string _RffFormatAss = "ASS";
		private const string _RffFormatSb = "SB";
		private const string _LogtextKeinRffFormat = "Kein RffFormat im Rff-Segment: '{0}'";
		private const string _LogtextUnbekannterRffFormat = "Unbekannter RffFormat '{0}' im Rff-Segment";
		private const string _LogtextKeinTabellenfeldVorhanden = "Noch kein Tabellenfeld für Werte in RffSegment '{0}' vorhanden";
		private const string _LogtextKeinReferenzwertVorhanden = "RffSegment beinhaltet kein Referenzwert bzw. Katalognummer: '{0}'";
		private string _RffCodeReferenzArt;
		private string _RffAttributReferenzWert;
		private string _RffKatalognummer;

		/// <summary>
		/// Reading has to come first because the checks and the dispatch work on the three fields
		/// it fills. Any exception from the three steps is logged as an error under "Pricatimport"
		/// here rather than passed on to the caller.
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

		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_RffCodeReferenzArt = _Segment.ErmittleWert(_SegmentPositionen.RffReferenzArt.Gruppe, _SegmentPositionen.RffReferenzArt.Element);
			_RffAttributReferenzWert = _Segment.ErmittleWert(_SegmentPositionen.RffReferenzWert.Gruppe, _SegmentPositionen.RffReferenzWert.Element);
			_RffKatalognummer = _Segment.ErmittleWert(_SegmentPositionen.RffKatalognummer.Gruppe, _SegmentPositionen.RffKatalognummer.Element);
		}

		private void _PruefeDieDatenDesSegments()
		{
			if (string.IsNullOrEmpty(_RffCodeReferenzArt))
			{
				_SchreibeLogUndFahreFort(_LogtextKeinRffFormat);
				return;
			}

			// For example, a type "ON" is reported as unknown, with the type itself as the message
			// argument instead of the whole segment.
			if (_RffCodeReferenzArt != _RffFormatAss && _RffCodeReferenzArt != _RffFormatSb)
			{
				_SchreibeLogUndFahreFort(logtext: _LogtextUnbekannterRffFormat, segment: _RffCodeReferenzArt);
				return;
			}
		}

		private void _SpeichereDieAttributeInDerPrip()
		{
			switch (_RffCodeReferenzArt)
			{
				case _RffFormatAss:
					_SpeichereRffMitFormatAss();
					break;

				case _RffFormatSb:
					_SpeichereRffMitFormatSb();
					break;
			}
		}

		private void _SpeichereRffMitFormatAss()
		{
			if (string.IsNullOrEmpty(_RffAttributReferenzWert) && string.IsNullOrEmpty(_RffKatalognummer))
			{
				_SchreibeLogUndFahreFort(_LogtextKeinReferenzwertVorhanden);
				return;
			}

			// If a reference value or catalogue number is present, the default text is reported,
			// saying that no table field exists yet for the segment.
			_SchreibeLogUndFahreFort();
		}

		private void _SpeichereRffMitFormatSb()
		{
			if (string.IsNullOrEmpty(_RffAttributReferenzWert) && string.IsNullOrEmpty(_RffKatalognummer))
			{
				_SchreibeLogUndFahreFort(_LogtextKeinReferenzwertVorhanden);
				return;
			}

			_SchreibeLogUndFahreFort();
		}

		/// <summary>
		/// Always throws. The text (default: the missing-table-field message) is formatted with the
		/// given value or, without one, with the whole segment, and is raised as an Exception for
		/// the catch in _LiesDieWerteAusDemSegment to log.
		/// </summary>
		private void _SchreibeLogUndFahreFort(string logtext = null, string segment = null)
		{
			if (string.IsNullOrEmpty(logtext))
			{
				logtext = _LogtextKeinTabellenfeldVorhanden;
			}

			logtext = string.IsNullOrEmpty(segment) ? string.Format(logtext, _Segment) : string.Format(logtext, segment);
			throw new Exception(logtext);
		}
	}
}
