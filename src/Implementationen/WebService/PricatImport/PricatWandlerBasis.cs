/*
 * Builds a Pricat from a stream of EDIFACT segments and stores it through IPricatService.
 * WandleKopf resets the per-message state and creates an empty Pricat. It then replays the
 * segments received so far through Wandle, and afterwards fills in the availability date and
 * catalogue number. Wandle then handles one segment per call: it counts the segment, asks the
 * factory for a converter, opens a position when the base class reports a new one, converts the
 * segment, and at the end of the message checks the count and saves. Errors from each step are
 * collected in _FehlerObjekt rather than thrown, and the final report is successful only if none
 * were collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.WebService;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

// ReSharper disable ConstantConditionalAccessQualifier
namespace ElvoNex.Implementationen.WebService.PricatImport
{
	public abstract class PricatWandlerBasis : EdifactWandler
	{
		protected string _Format;
		protected bool _PricatWurdeGespeichert;
		/// <summary>
		/// Counts every segment except UNA and UNB, and is compared with AnzahlSegmente when UNT
		/// arrives.
		/// </summary>
		protected internal int _AktuellesSegment = 0;

		protected ISegmentWandlerFabrik<Prik, Prip> _SegmentWandlerFabrik;
		protected ISegmentWandlerBasis<Prik, Prip> _Wandler;
		/// <summary>
		/// Factory for empty Pricats, set to _ErzeugeNeuenPricat by the constructor and used both
		/// at header start and when a segment arrives with no Pricat.
		/// </summary>
		protected internal Func<Pricat> _ErzeugeLeerenPricat;
		protected internal FehlerObjekt _FehlerObjekt;

		/// <summary>
		/// Recreated with each new Pricat and handed to the converter so display components can be
		/// matched across LIN segments of the same message.
		/// </summary>
		private Dictionary<string, string> _DisplayartikelListeMitEan;
		protected Pricat _Pricat;
		protected IPricatService _Service;
		protected IPricatDatenErmittler _PricatDatenErmittler;

		protected PricatWandlerBasis(ISegmentWandlerFabrik<Prik, Prip> segmentWandlerFabrik, IPricatService service, IPricatDatenErmittler pricatDatenErmittler)
		{
			// Runs before anything else here, so _Format is set before the first Pricat is
			// created.
			_SetzeFormat();
			_ErzeugeFehlerObjekt();
			_ErzeugeLeerenPricat = _ErzeugeNeuenPricat;
			_SegmentWandlerFabrik = segmentWandlerFabrik;
			_Service = service;
			_PricatDatenErmittler = pricatDatenErmittler;
		}

		protected abstract void _SetzeFormat();

		protected override FehlerObjekt _SpeichereNachricht()
		{
			return _Service.Speichere(ServerParameter, _Pricat);
		}

		public Pricat Pricat { get { return _Pricat; } }

		public override void WandleKopf(ServerParameter serverParameter, IList<Segment> segmente)
		{
			base._PruefeUndSpeichereServerParameterUndSegmentListe(serverParameter, segmente);

			// Clears counters, the save flag and collected errors so nothing from a previous
			// message carries over.
			_SetzePropertiesFuerEineNeuenPricatZurueck();

			_Pricat = _ErzeugeLeerenPricat();
			_VervollstaendigePricat();

			// These replayed calls go through the full Wandle path, so they count segments and may
			// open positions.
			_LiesAlleBisherigenSegmenteAus(segmente);
			_PruefeVerkaufsland();
		}

		public override void Wandle(ServerParameter serverParameter, Segment segment)
		{
			base._PruefeUndSpeichereServerParameterUndSegment(serverParameter, segment);

			// Counting happens before the end check, so the UNT segment itself is included in the
			// total compared.
			_ErhoeheDenZaehlerDerSegmente();

			_ErzeugeDenPassendenWandler();

			if (base._IstEsEineNeuePosition())
				_LegeEineNeuePositionAn();

			_WandleDasAktuelleSegment();

			if (!base._IstEsDasEndeDerNachricht())
				return;

			_KontrolliereDieAnzahlDerSegmente();
			_SpeichereNachrichtUndMeldeVerarbeitungsstatus();
			// Dropping the converter means no segment-specific converter carries over into the
			// next message.
			_Wandler = null;
		}

		protected void _ErzeugeFehlerObjekt()
		{
			_FehlerObjekt = new FehlerObjekt();
		}

		protected Pricat _ErzeugeNeuenPricat()
		{
			var pricat = new Pricat
			{
				Kopf = new Prik
				    {
				        Status = ElementStatus.Neu,
				        prik_format = _Format,
                        prik_dateiname = Dateiname,
						prik_mandant = ServerParameter.Mandant,
						prik_editor = ServerParameter.Editor,
				    },

				Positionen = new List<Prip>(),
				Details = new List<Prim>(),
				DisplayKomponenten = new List<Prdp>()
			};

			_DisplayartikelListeMitEan = new Dictionary<string, string>();

			return pricat;
		}

		private void _SetzePropertiesFuerEineNeuenPricatZurueck()
		{
			_AktuellePosition = 0;
			_AktuellesSegment = 0;
            _PricatWurdeGespeichert = false;
			_ErzeugeFehlerObjekt();
		}

		private void _ErhoeheDenZaehlerDerSegmente()
		{
			// Example: UNA, UNB, UNH, BGM, UNT gives a count of 3 at UNT, which must equal the
			// reported AnzahlSegmente of 3.
			if (_Segment.Typ == SegmentTyp.Una ||
				_Segment.Typ == SegmentTyp.Unb)
				return;

			_AktuellesSegment++;
		}

		protected override void _KontrolliereDieAnzahlDerSegmente()
		{
			if (_Segment.Typ != SegmentTyp.Unt || _AktuellesSegment == AnzahlSegmente)
				return;
			
			string fehlerMeldung = string.Format("Anzahl der Segmente ist fehlerhaft. (gemeldet {0}, gezählt {1})", AnzahlSegmente, _AktuellesSegment);
			_HaengeFehlerAn(new FehlerObjekt(new List<Fehler> {new Fehler { Fehlermeldung = fehlerMeldung } }));
		}

		private void _LiesAlleBisherigenSegmenteAus(IEnumerable<Segment> segmente)
		{
			// The flag is set only while the buffered segments are replayed and is cleared
			// afterwards.
			KopfWirdGewandelt = true;

			foreach (var segment in segmente)
				Wandle(ServerParameter, segment);

			// Runs after the replay, so the header values read by the ermittler are already
			// converted.
			_PricatDatenErmittler.ErmittleUndSetzeVerfuegbarDatum(_Pricat);
            _PricatDatenErmittler.ErmittleUndSetzeKatalogNr(ServerParameter, _Pricat);

			KopfWirdGewandelt = false;
		}

		private void _ErzeugeDenPassendenWandler()
		{
			try
			{
				_Wandler = _SegmentWandlerFabrik.Erzeuge(ServerParameter, _Segment);
			}
			catch (Exception exception)
			{
				// A null converter makes _WandleDasAktuelleSegment skip conversion; the error
				// names the segment type.
				_Wandler = null;
				_HaengeFehlerAn(new FehlerObjekt(new List<Fehler> { new Fehler { Fehlermeldung = exception.Message + " " + _Segment.Typ } }));
			}
		}

		private void _LegeEineNeuePositionAn()
		{
			// Display component segments do not open a position, but a missing converter still
			// does. The pre-increment makes keys start at 1 after a reset.
			if(_Wandler == null || 
               !_Wandler.IstEsEineDisplayartikelKomponente(_Segment))
				Pricat.Positionen.Add(new Prip
					                      {
						                      prip_key_prip = ++_AktuellePosition,
						                      Status = ElementStatus.Neu,
						                      prip_mandant = ServerParameter.Mandant,
						                      prip_editor = ServerParameter.Editor,
						                      prip_ek_waer = Waehrung,
						                      prip_vk_waer = Waehrung,
						                      prip_mwst_proz = MwStProzent
					                      });
		}

		private void _WandleDasAktuelleSegment()
		{
			if (_Pricat == null)
			{
				_Pricat = _ErzeugeLeerenPricat();
				_VervollstaendigePricat();
			}

			// The segment is applied to the most recent position, or null before the first one
			// exists.
			var position = _Pricat.Positionen.Count > 0 ? _Pricat.Positionen[_Pricat.Positionen.Count - 1] : null;

			if (_Pricat == null || _Wandler == null)
				return;

			if (_Wandler != null && !_Wandler.IstEsEineDisplayartikelKomponente(_Segment))
				_HaengeFehlerAn(_Wandler.Wandle(_Segment, _Pricat.Kopf, position, this));

			//Sonderverarbeitung Display
			if (_Segment.Typ == SegmentTyp.Lin)
			{
                if (_Pricat.DisplayKomponenten == null)
                    _Pricat.DisplayKomponenten = new List<Prdp>();

                // The converter works on object lists, so the components are cast to object here
                // and back to Prdp below; a null result keeps the current list.
                var displayKomponenten = _Pricat.DisplayKomponenten.Cast<object>().ToList();

				var displayKomponentenNeu = _Wandler.ErmittleDisplayartikelKomponente(_Segment, _Pricat.Positionen, displayKomponenten, _DisplayartikelListeMitEan, ServerParameter.Mandant);

                if (displayKomponentenNeu != null)
                    _Pricat.DisplayKomponenten = displayKomponentenNeu.Cast<Prdp>().ToList();
			}
		}

		protected override void _SpeichereNachrichtUndMeldeVerarbeitungsstatus()
		{
            // A second end of message adds an error instead of storing the Pricat twice.
            if(_PricatWurdeGespeichert)
                _HaengeFehlerAn(new FehlerObjekt(new List<Fehler> { new Fehler { Fehlermeldung = "Nachricht wurde bereits gespeichert. Erneutes Speichern wurde unterbunden." } }));
            else
            {
                // The sales country is determined first so the check below sees its final value.
                _PricatDatenErmittler.ErmittleUndSetzeVerkaufsLand(_Pricat);
                _PruefeVerkaufsland();

                _HaengeFehlerAn(_SpeichereNachricht());
                // The flag is set even when storing returned errors, so a failed store is not
                // retried.
                _PricatWurdeGespeichert = true;
            }

		    // The report is sent in both branches, reflecting every error collected for this
		    // message.
		    _MeldeNachrichtVerarbeitet(this, new EdifactNachrichtVerarbeitetArgs { Erfolgreich = !_FehlerObjekt.HatFehler(), Fehler = _FehlerObjekt });
		}

		private void _HaengeFehlerAn(FehlerObjekt fehlerObjekt)
		{
			// Null or error-free results are ignored, so callers can pass converter results
			// directly.
			if (fehlerObjekt != null && fehlerObjekt.HatFehler())
				_FehlerObjekt.AddRange(fehlerObjekt);
		}

		private void _PruefeVerkaufsland()
		{
			// The check is skipped when either the catalogue's country or the configured codes are
			// empty.
			if(String.IsNullOrEmpty(_Pricat.Kopf.prik_verkaufsland))
				return;

			if(string.IsNullOrEmpty(Anwendungsdaten.Laenderkennzeichen))
				return;
			
			// This is a substring test on the configured code string, done after upper-casing the
			// catalogue's value. The failure is recorded with the message's errors, so the report at
			// the end of the message is not successful; it does not stop storing.
			if(!Anwendungsdaten.Laenderkennzeichen.Contains(_Pricat.Kopf.prik_verkaufsland.ToUpper()))
				_HaengeFehlerAn(new FehlerObjekt(string.Format("Fehler in Katatog {0} : Verkaufsland {1} wird nicht unterstütz.", _Pricat.Kopf.prik_dateiname, _Pricat.Kopf.prik_verkaufsland)));
		}

		private void _VervollstaendigePricat()
		{
		    // The Sabu flag is copied onto the header only when both the Pricat and its header
		    // exist.
		    if (_Pricat == null || _Pricat.Kopf == null)
		        return;
		    
            _Pricat.Kopf.prik_IstSabu = IstSabu;
		}
	}
}
