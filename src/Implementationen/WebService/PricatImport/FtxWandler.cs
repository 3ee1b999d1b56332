/*
 * Turns a FTX free-text segment into either a product description or season data on the current
 * position. Code "PRD" with an empty first attribute becomes the description. Code "PRD" with
 * first attribute "SEA" is season data, which also needs the qualifier "91" in the third
 * attribute. Other combinations, and missing or malformed season parts, produce error log entries
 * and leave the affected fields untouched. Each successful write records the field name in
 * _EdifactDaten.Tabellenfeld, so after several writes it holds the name of the last one.
 */
namespace ElvoNex.Implementationen.WebService.PricatImport
{
	using global::GlobaleDefinitionen;

	public class FtxWandler : PricatSegmentWandlerBasis
	{
		private const string _AttributProduktInfo = "PRD";
		private const string _FtxSaison = "SEA";
		private const string _FtxLieferant = "91";

		private string _FtxCode { get; set; }

		private string _FtxAttribut0 { get; set; }

		private string _FtxAttribut2 { get; set; }

		private string _FtxWertPos0 { get; set; }

		private string _FtxWertPos1 { get; set; }

		/// <summary>
		/// Protected so that derived converters, such as the VED variant, can test the season year
		/// before they delegate to the base method.
		/// </summary>
		protected string _FtxWertPos2 { get; set; }

		protected override void _LiesDieWerteAusDemSegment()
		{
			_LiesDieBenoetigtenWerteAusDemSegment();
			_SpeichereDieSaisonInfoInDerPrip();
		}

		private void _SpeichereDieSaisonInfoInDerPrip()
		{
			// Anything other than the PRD+SEA pair is treated as a possible product-information
			// segment instead of season data.
			if (_IstAttributNichtFuerSaisonBestimmt())
			{
				_SpeichereProduktInfo();
				return;
			}

			if (_KannSaisonNichtZuLieferantZuordnen())
			{
				return;
			}

			_SpeichereSaison();
		}

		private void _SpeichereProduktInfo()
		{
			if (_FtxCode == _AttributProduktInfo && string.IsNullOrEmpty(_FtxAttribut0))
			{
				_Position.prip_beschreibung = _FtxWertPos0;
				_EdifactDaten.Tabellenfeld = nameof(_Position.prip_beschreibung);
			}
			else
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"FTX-Segment nicht zur Produktinformation bestimmt : " + _Segment,
					null,
					"Pricatimport");
			}
		}

		private void _SpeichereSaison()
		{
			// If neither the parameter nor the year is present, the first value is stored as plain
			// season information. Otherwise it is taken as the season name, and the parameter and
			// the year are stored one by one.
			if (string.IsNullOrEmpty(_FtxWertPos1) && string.IsNullOrEmpty(_FtxWertPos2))
			{
				_SpeichereSaisonInfo();
			}
			else
			{
				_SpeichereSaisonDaten();
			}
		}

		private bool _KannSaisonNichtZuLieferantZuordnen()
		{
			if (_FtxAttribut2 != _FtxLieferant)
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Saison im FTX-Segment kann nicht zugeordnet werden : " + _Segment,
					null,
					"Pricatimport");
			}

			return _FtxAttribut2 != _FtxLieferant;
		}

		private bool _IstAttributNichtFuerSaisonBestimmt()
		{
			return _FtxCode != _AttributProduktInfo || _FtxAttribut0 != _FtxSaison;
		}

		private void _SpeichereSaisonDaten()
		{
			// The three parts are independent: a missing name is logged but does not stop the
			// parameter or the year from being stored.
			_SpeichereSaisonName();
			_SpeichereSaisonParameter();
			_SpeichereSaisonJahr();
		}

		/// <summary>
		/// Virtual so that a format can change how a missing year is handled.
		/// </summary>
		protected virtual void _SpeichereSaisonJahr()
		{
			if (string.IsNullOrEmpty(_FtxWertPos2))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Saisonjahr im FTX-Segment nicht vorhanden : " + _Segment,
					null,
					"Pricatimport");

				return;
			}

			int saisonJahr;
			bool jahrIstNummer = int.TryParse(_FtxWertPos2, out saisonJahr);

			// For example, "23" is stored as 23, while "AB" or "-1" is logged as faulty and
			// nothing is written.
			if (!jahrIstNummer || saisonJahr < 0)
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Saisonjahr im FTX-Segment fehlerhaft : " + _Segment,
					null,
					"Pricatimport");

				return;
			}

			_Position.prip_saison_jahr = (short)saisonJahr;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_saison_jahr);
		}

		private void _SpeichereSaisonParameter()
		{
			if (string.IsNullOrEmpty(_FtxWertPos1))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Saisonparameter im FTX-Segment nicht vorhanden : " + _Segment,
					null,
					"Pricatimport");

				return;
			}

			_Position.prip_saison_parameter = _FtxWertPos1;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_saison_parameter);
		}

		private void _SpeichereSaisonName()
		{
			if (string.IsNullOrEmpty(_FtxWertPos0))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Saisonname im FTX-Segment nicht vorhanden : " + _Segment,
					null,
					"Pricatimport");

				return;
			}

			_Position.prip_saison_name = _FtxWertPos0;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_saison_name);
		}

		private void _SpeichereSaisonInfo()
		{
			if (string.IsNullOrEmpty(_FtxWertPos0))
			{
				LogSchreiber.SchreibeLogEintrag(
					LogLevel.LogLevelFehler,
					"Information zur Saison im FTX-Segment nicht vorhanden : " + _Segment,
					null,
					"Pricatimport");

				return;
			}

			_Position.prip_saison_info = _FtxWertPos0;
			_EdifactDaten.Tabellenfeld = nameof(_Position.prip_saison_info);
		}

		/// <summary>
		/// Fills all six values from the segment positions configured for this converter before any
		/// branching, which relies on them.
		/// </summary>
		private void _LiesDieBenoetigtenWerteAusDemSegment()
		{
			_FtxCode = _Segment.ErmittleWert(_SegmentPositionen.FtxCode.Gruppe, _SegmentPositionen.FtxCode.Element);
			_FtxAttribut0 = _Segment.ErmittleWert(_SegmentPositionen.FtxAttribut0.Gruppe, _SegmentPositionen.FtxAttribut0.Element);
			_FtxAttribut2 = _Segment.ErmittleWert(_SegmentPositionen.FtxAttribut2.Gruppe, _SegmentPositionen.FtxAttribut2.Element);
			_FtxWertPos0 = _Segment.ErmittleWert(_SegmentPositionen.FtxWertPos0.Gruppe, _SegmentPositionen.FtxWertPos0.Element);
			_FtxWertPos1 = _Segment.ErmittleWert(_SegmentPositionen.FtxWertPos1.Gruppe, _SegmentPositionen.FtxWertPos1.Element);
			_FtxWertPos2 = _Segment.ErmittleWert(_SegmentPositionen.FtxWertPos2.Gruppe, _SegmentPositionen.FtxWertPos2.Element);
		}
	}
}
