/*
 * Loads and saves a catalog article record made of a catalog article (Waka), a manufacturer
 * article (Wart), manufacturer data (Walt), sizes (Wagr), prices (Wkpr), details (Warm) and
 * display components (Wadp). Loading works out the Wart key from the EANs of the incoming
 * positions and fetches or creates the Waka. It then reads every dependent part by that key,
 * creating Walt and Warm objects when none exist and a new Wart with a fresh key when none can be
 * loaded. Saving checks that EANs are unique, marks edit dates, and writes all parts in one
 * transaction after every service has been handed the same IDbZugriff. The current catalog lives
 * in _Wkat, which LadeFuer and AktualisiereWsKatalog set and the load helpers read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

// ReSharper disable once CheckNamespace
namespace ElvoNex.Implementationen.WebService
{
	public class WsKatalogArtikelstammImplementation : IWsKatalogArtikelstammImplementation
	{
		private readonly IWkatWandler _WkatWandler;
		private readonly IWakaService _WakaService;
		private readonly IWkatService _WkatService;
		private readonly IWartService _WartService;
		private readonly IWaltService _WaltService;
		private readonly IWagrService _WagrService;
		private readonly IWkprService _WkprService;
		private readonly IWarmService _WarmService;
		private readonly IWadpService _WadpService;
		private readonly ISchluesselGenerator _SchluesselGenerator;
		private readonly IWsKatalogArtikelPruefer _WsKatalogArtikelPruefer;
		private readonly IWsKatalogArtikelDatumsKorrigierer _WsKatalogArtikelDatumsKorrigierer;
		/// <summary>
		/// Current catalog for this instance. Both LadeFuer and the catalog update overwrite it,
		/// and the load path reads its key, GLN, sales country, file name and catalog number from
		/// it.
		/// </summary>
		private Wkat _Wkat;

		/// <summary>
		/// Static, yet assigned by every constructor, so the factory passed to the most recently
		/// built instance serves the _DbSession delegate of all instances.
		/// </summary>
		private static IDbSessionFactory _DbSessionFactory;


		/// <summary>
		/// Each call opens a new session. As a protected field, a subclass can swap it out.
		/// </summary>
		protected Func<IDbSession> _DbSession = () => _DbSessionFactory.CreateSession();
		/// <summary>
		/// Only the catalog update path reads this clock. _SetzeWartEditdat and _SetzeWakaEditdat
		/// use DateTime.Now directly.
		/// </summary>
		protected Func<DateTime> _AktuellesDatum = () => DateTime.Now;

		/// <summary>
		/// Passes straight through to the wagr service's own list, so setting it here changes what
		/// that service holds and what PositionSollNichtGeloeschtWerden is checked against.
		/// </summary>
		public IList<Prip> ZuLoeschendePositionen
		{
			get { return _WagrService.ZuLoeschendePositionen; }
			set { _WagrService.ZuLoeschendePositionen = value; }
		}

		/// <summary>
		/// Wires the concrete implementations. The key generator built here produces Wkat keys and
		/// is used only when a new catalog is created.
		/// </summary>
		public WsKatalogArtikelstammImplementation()
			: this(new DbSessionFactory(),
				new WkatWandler(),
				new WkatImplementation(),
				new WakaImplementation(),
				new WaltImplementation(),
				new WartImplementation(),
				new WagrImplementation(),
				new WkprImplementation(),
				new WarmImplementation(),
				SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WkatSchluesselGenerator)),
				new WsKatalogArtikelPruefer(),
				new WsKatalogArtikelDatumsKorrigierer(),
				new WadpImplementation())
		{
		}

		public WsKatalogArtikelstammImplementation(IDbSessionFactory factory,
			IWkatWandler wkatWandler,
			IWkatService wkatService,
			IWakaService wakaService,
			IWaltService waltService,
			IWartService wartService,
			IWagrService wagrService,
			IWkprService wkprService,
			IWarmService warmService,
			ISchluesselGenerator schluesselGenerator,
			IWsKatalogArtikelPruefer wsKatalogArtikelPruefer,
			IWsKatalogArtikelDatumsKorrigierer wsKatalogArtikelDatumsKorrigierer,
			IWadpService wadpService)
		{
			_DbSessionFactory = factory;
			_WkatWandler = wkatWandler;
			_WkatService = wkatService;
			_WakaService = wakaService;
			_WartService = wartService;
			_WaltService = waltService;
			_WagrService = wagrService;
			_WkprService = wkprService;
			_WarmService = warmService;
			_SchluesselGenerator = schluesselGenerator;
			_WsKatalogArtikelPruefer = wsKatalogArtikelPruefer;
			_WsKatalogArtikelDatumsKorrigierer = wsKatalogArtikelDatumsKorrigierer;
			_WadpService = wadpService;
		}

		public WsKatalogArtikelstamm LadeFuer(ServerParameter parameter, Wkat wsKatalog, IList<Prip> pos)
		{
			return _HoleWakaUndLadeDatenInDenKatalogArtikelstamm(parameter, wsKatalog, pos);
		}

		private WsKatalogArtikelstamm _HoleWakaUndLadeDatenInDenKatalogArtikelstamm(ServerParameter parameter, Wkat wsKatalog, IList<Prip> pos)
		{
			_Wkat = wsKatalog;
			var keyWart = _ErmittleHerstellerartikelschluesselFuer(pos);
			// A key of 0 skips the lookup and creates a new Waka straight away. If a lookup by
			// catalog key and Wart key returns null, a new Waka is still created but keeps
			// keyWart, so the existing Wart becomes linked to it.
			var waka = keyWart == 0 ? _ErzeugeNeuenKatalogartikel(parameter, keyWart) : _WakaService.HoleKatalogartikelFuer(parameter, _Wkat.wkat_key_wkat, keyWart);
			if (waka == null)
			{
				waka = _ErzeugeNeuenKatalogartikel(parameter, keyWart);
			}
			return _LadeDatenInDenKatalogArtikelstamm(parameter, waka);
		}

		/// <summary>
		/// Prefers positions that are to be kept, and falls back to all positions when that yields
		/// 0. Example: if position A is marked for deletion and B is kept, B's EAN is tried first;
		/// if it matches nothing, A and B are tried together.
		/// </summary>
		private int _ErmittleHerstellerartikelschluesselFuer(IList<Prip> pos)
		{
			var keyWartFuerNichtGeloeschtePositionen = _ErmittleKeyWartFuerNichtGeloeschtePositionen(pos);
			if (keyWartFuerNichtGeloeschtePositionen != 0)
			{
				return keyWartFuerNichtGeloeschtePositionen;
			}
			return _ErmittleKeyWartFuer(pos);
		}

		private int _ErmittleKeyWartFuerNichtGeloeschtePositionen(IEnumerable<Prip> pos)
		{
			return _ErmittleKeyWartFuer(pos.Where(x => _WagrService.PositionSollNichtGeloeschtWerden(x.prip_ean)).ToList());
		}

		/// <summary>
		/// An empty position list gives 0 without a query. More than one returned entry raises
		/// InvalidDataException, with the first position's keys and EAN in the message. Exactly one
		/// entry gives its wagr_key_wart.
		/// </summary>
		private int _ErmittleKeyWartFuer(IList<Prip> pos)
		{
			var filterListeEans = _ErzeugeEanFilterliste(pos);
			if (!filterListeEans.Any())
			{
				return 0;
			}
			var wagrList = _WagrService.HoleKeyWartFuer(filterListeEans);
			if (wagrList.Count > 1)
			{
			    throw new InvalidDataException($"Artikel ist nicht eindeutig (in wagr). Prik: {pos.First().prip_key_prik} Prip: {pos.First().prip_key_prip} Erste EAN: {pos.First().prip_ean} wkat_dateiname: {_Wkat.wkat_dateiname} wkat_katalognr: {_Wkat.wkat_katalognr}");
			}
			return !wagrList.Any() ? 0 : wagrList.First().wagr_key_wart;
		}

		/// <summary>
		/// Each position's EAN, passed through EntferneFuehrendeNullen, is compared for equality
		/// with wagr_ean_bereinigt. These per-EAN criteria are nested under a single outer
		/// criterion. An empty input returns an empty list, which the caller treats as key 0.
		/// </summary>
		private List<Filterkriterium> _ErzeugeEanFilterliste(IEnumerable<Prip> pos)
		{
			var filterListeEan = new List<Filterkriterium>();
			foreach (var prip in pos)
			{
				filterListeEan.Add(new Filterkriterium
				{
					Filtertyp = Filtertyp.OhneAllgemein,
					Operator = Operator.Gleich,
					Wert = prip.prip_ean.EntferneFuehrendeNullen(),
					Tabellenfeld = "wagr_ean_bereinigt",
				});
			}
			if (!filterListeEan.Any())
			{
				return filterListeEan;
			}
			var filterkriterium = new List<Filterkriterium>
			{
				new Filterkriterium
				{
					Filtertyp = Filtertyp.OhneAllgemein,
					Operator = Operator.Gleich,
					FilterListe = filterListeEan
				}
			};
			return filterkriterium;
		}

		private Waka _ErzeugeNeuenKatalogartikel(ServerParameter parameter,
			int keyWart)
		{
			// The key assigned here may be 0. _LadeVorhandenenHerstellerartikel then returns null,
			// and _ErstelleNeuenHerstellerartikel replaces the 0 with a freshly generated Wart
			// key.
			Waka waka = _WakaService.ErzeugeEinenNeuenKatalogartikelMitSchluessel(parameter, _Wkat.wkat_key_wkat);
			waka.waka_key_wart = keyWart;
			return waka;
		}

		/// <summary>
		/// The method LadeDatenInDenKatalogArtikelstamm erzeugt für eine Waka ein Katalogartikelstamm-Objekt, lädt die Hersteller-Angaben zu einem Artikel, die Hersteller-Zusätze und die abhängigen Preise
		/// </summary>
		/// <returns>
		/// Katalogartikelstammobjekt
		/// </returns>
		private WsKatalogArtikelstamm _LadeDatenInDenKatalogArtikelstamm(ServerParameter parameter,
			Waka waka)
		{
			// Object initializers run in written order. Herstellerartikel is evaluated first and
			// may set waka.waka_key_wart to a new key. The loaders for Herstellerangaben,
			// Groessen, Preise and Details then filter on that updated key.
			var artikelstamm = new WsKatalogArtikelstamm
			{
				LieferantenGln = _Wkat.wkat_gln,
				Katalogartikel = waka,
				Herstellerartikel = _LadeHerstellerartikel(parameter, waka),
				Herstellerangaben = _LadeHerstellerangaben(parameter, waka),
				Groessen = _LadeGroessen(parameter, waka),
				Preise = _LadePreise(parameter, waka),
				Verkaufsland = _Wkat.wkat_verkaufsland,
				Details = _LadeDetails(parameter, waka),
				Displaykomponenten = _LadeDisplayKomponenten(parameter, waka),
			};
			return artikelstamm;
		}

		private Wart _LadeHerstellerartikel(ServerParameter parameter, Waka waka)
		{
			Wart herstellerartikel = _LadeVorhandenenHerstellerartikel(parameter, waka);
			if (herstellerartikel != null)
			{
				return herstellerartikel;
			}
			return _ErstelleNeuenHerstellerartikel(parameter, waka);
		}

		/// <summary>
		/// Creates a new Wart key generator on every call and writes the new key back into the
		/// Waka, so dependent objects created afterwards point to this Wart.
		/// </summary>
		private static Wart _ErstelleNeuenHerstellerartikel(ServerParameter parameter, Waka waka)
		{
			ISchluesselGenerator schluesselGeneratorWart = SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WartSchluesselGenerator));
			var wart = new Wart
			{
				Status = ElementStatus.Angelegt,
				wart_key_wart = schluesselGeneratorWart.HoleSchluesselFuer(parameter)
			};
			waka.waka_key_wart = wart.wart_key_wart;
			return wart;
		}

		/// <summary>
		/// A key of zero or below means no Wart is linked, so the lookup is skipped. Access data is
		/// updated only when a Wart is actually found.
		/// </summary>
		private Wart _LadeVorhandenenHerstellerartikel(ServerParameter parameter, Waka waka)
		{
			if (waka.waka_key_wart <= 0)
			{
				return null;
			}

			Wart wart = null;

			var wartFilterkriterien = new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("wart_key_wart", waka.waka_key_wart)
			};
			var wartartikel = _WartService.HoleAlleFuerFilter(parameter, wartFilterkriterien);
			if (wartartikel.Count != 0)
			{
				wart = wartartikel.FirstOrDefault();
			}
			_AktualisiereWartZugriff(parameter, wart);
			return wart;
		}

		private void _AktualisiereWartZugriff(ServerParameter parameter, Wart element)
		{
			if (element != null)
			{
				_WartService.AktualisiereZugriffsdaten(parameter, element.wart_key_wart);
			}
		}

		/// <summary>
		/// Returns the first Walt found for the Wart key. Otherwise it returns a new Walt marked
		/// Angelegt, with its own generated key and linked to the Wart.
		/// </summary>
		private Walt _LadeHerstellerangaben(ServerParameter parameter, Waka waka)
		{
			var walt = _WaltService.HoleAlleFuerFilter(parameter, new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("walt_key_wart", waka.waka_key_wart),
			});
			if (walt.Count > 0)
			{
				return walt.FirstOrDefault();
			}
			var schluesselGeneratorWalt = SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WaltSchluesselGenerator));
			var keyWalt = schluesselGeneratorWalt.HoleSchluesselFuer(parameter);
			return new Walt
			{
				Status = ElementStatus.Angelegt,
				walt_key_wart = waka.waka_key_wart,
				walt_key_walt = keyWalt
			};
		}

		/// <summary>
		/// For a freshly created Wart the key matches no rows, so the collection comes back empty.
		/// </summary>
		private ObservableCollection<Wagr> _LadeGroessen(ServerParameter parameter, Waka waka)
		{
			var groessenlist = _WagrService.HoleAlleFuerFilter(parameter, new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("wagr_key_wart", waka.waka_key_wart),
			});
			return groessenlist;
		}

		/// <summary>
		/// Prices must match the Wart, catalog and catalog article keys all at once.
		/// </summary>
		private ObservableCollection<Wkpr> _LadePreise(ServerParameter parameter, Waka waka)
		{
			var preise = _WkprService.HoleAlleFuerFilter(parameter, new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("wkpr_key_wart", waka.waka_key_wart),
				_ErzeugeFilterkriterium("wkpr_key_wkat", waka.waka_key_wkat),
				_ErzeugeFilterkriterium("wkpr_key_waka", waka.waka_key_waka)
			});
			return preise;
		}

		/// <summary>
		/// A null value produces an IstNull criterion instead of comparing for equality with null.
		/// Boxed int keys are never null, so that branch is reached only for reference or nullable
		/// values such as the Prik fields.
		/// </summary>
		private Filterkriterium _ErzeugeFilterkriterium(string feld,
			object wert)
		{
			if (wert != null)
			{
				return new Filterkriterium
				{
					Filtertyp = Filtertyp.Allgemein,
					Operator = Operator.Gleich,
					Tabellenfeld = feld,
					Wert = wert,
				};
			}
			return new Filterkriterium
			{
				Filtertyp = Filtertyp.Allgemein,
				Operator = Operator.IstNull,
				Tabellenfeld = feld,
				Wert = null,
			};
		}

		/// <summary>
		/// Covers both a null and an empty result. Unlike Walt, the new Warm gets only the Wart key
		/// and no generated key of its own.
		/// </summary>
		private Warm _LadeDetails(ServerParameter parameter, Waka waka)
		{
			var warmlist = _WarmService.HoleAlleFuerFilter(parameter, new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("warm_key_wart", waka.waka_key_wart)
			});
			if (warmlist != null && warmlist.Any())
			{
				return warmlist.First();
			}
			var warm = new Warm
			{
				warm_key_wart = waka.waka_key_wart,
				Status = ElementStatus.Angelegt
			};
			return warm;
		}

		/// <summary>
		/// The EAN check and the edit-date marking run before the transaction opens. Any exception,
		/// including one from groessen[0] on an empty size list, is logged and turned into the
		/// critical error result.
		/// </summary>
		public FehlerObjekt Speichere(ServerParameter parameter,
			WsKatalogArtikelstamm wsKatalogArtikelstamm)
		{
			try
			{
				if (!_SindEansEindeutig(parameter, wsKatalogArtikelstamm.Groessen))
				{
					return new FehlerObjekt("Wagr-EANs doppelt!", null);
				}
				_SetzeWartEditdat(wsKatalogArtikelstamm);
				_SetzeWakaEditdat(wsKatalogArtikelstamm);

				// The inner overload only builds a delegate. The actual writes run inside
				// FuehreInTransaktionAus.
				return _DbSession().FuehreInTransaktionAus(_SpeichereInTransaktion(parameter, wsKatalogArtikelstamm));
			}
			catch (Exception ex)
			{
				LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
				return new FehlerObjekt(FehlerNummer.kritischerFehlerMitCsd);
			}
		}

		/// <summary>
		/// Applies only when the Wart itself is unchanged. Any size, Walt or Warm that is new or
		/// changed stamps the Wart with the current time and marks it Geaendert.
		/// </summary>
		private void _SetzeWartEditdat(WsKatalogArtikelstamm artikelstamm)
		{
			if (artikelstamm.Herstellerartikel.Status == ElementStatus.Unveraendert)
			{
				var grossenGeaendert = artikelstamm.Groessen != null && artikelstamm.Groessen.Any(_Geaendert);

				if (grossenGeaendert || _Geaendert(artikelstamm.Herstellerangaben) || _Geaendert(artikelstamm.Details))
				{
					artikelstamm.Herstellerartikel.wart_editdat = DateTime.Now;
					artikelstamm.Herstellerartikel.Status = ElementStatus.Geaendert;
				}
			}
		}

		/// <summary>
		/// Must run after _SetzeWartEditdat: a Wart stamped there now has a later wart_editdat than
		/// waka_editdat, so the Waka is stamped too. Changed or new prices have the same effect.
		/// </summary>
		private void _SetzeWakaEditdat(WsKatalogArtikelstamm artikelstamm)
		{
			if (artikelstamm.Katalogartikel.Status == ElementStatus.Unveraendert)
			{
				if (artikelstamm.Preise != null && artikelstamm.Preise.Any(_Geaendert)
				    || artikelstamm.Herstellerartikel.wart_editdat > artikelstamm.Katalogartikel.waka_editdat)
				{
					artikelstamm.Katalogartikel.waka_editdat = DateTime.Now;
					artikelstamm.Katalogartikel.Status = ElementStatus.Geaendert;
				}
			}
		}

		/// <summary>
		/// Null counts as unchanged. Only Angelegt and Geaendert count as changes.
		/// </summary>
		private bool _Geaendert(IAbbildung abbildung)
		{
			if (abbildung == null)
			{
				return false;
			}
			return abbildung.Status == ElementStatus.Angelegt || abbildung.Status == ElementStatus.Geaendert;
		}

		/// <summary>
		/// Captures the parameters in a closure that the session later calls with its IDbZugriff.
		/// Overload resolution picks the three-argument method by argument count.
		/// </summary>
		internal Func<IDbZugriff, FehlerObjekt> _SpeichereInTransaktion(
			ServerParameter parameter,
			WsKatalogArtikelstamm wsKatalogArtikelstamm)
		{
			return dbZugriff => _SpeichereInTransaktion(parameter, wsKatalogArtikelstamm, dbZugriff);
		}

		/// <summary>
		/// Saves in a fixed order: Wart, Walt, sizes, Waka, prices, details, display components.
		/// Errors are gathered into the object returned by the Wart save, and a failing step does
		/// not stop the steps after it.
		/// </summary>
		private FehlerObjekt _SpeichereInTransaktion(ServerParameter parameter,
			WsKatalogArtikelstamm wsKatalogArtikelstamm,
			IDbZugriff dbZugriff)
		{
			// Every service must receive the transaction's IDbZugriff before anything is saved, so
			// that all writes share that transaction.
			_InitialisiereImplementation(dbZugriff);

			FehlerObjekt fehlerObjekt = _WartService.Speichere(parameter, wsKatalogArtikelstamm.Herstellerartikel);
			fehlerObjekt.AddRange(_WaltService.Speichere(parameter, wsKatalogArtikelstamm.Herstellerangaben));
			fehlerObjekt.AddRange(_SpeichereGroessen(parameter, wsKatalogArtikelstamm.Groessen));
			fehlerObjekt.AddRange(_WakaService.Speichere(parameter, wsKatalogArtikelstamm.Katalogartikel));
			fehlerObjekt.AddRange(_SpeicherePreise(parameter, wsKatalogArtikelstamm.Preise));
			fehlerObjekt.AddRange(_SpeichereDetails(parameter, wsKatalogArtikelstamm.Details));
			fehlerObjekt.AddRange(_SpeichereDisplayKomponenten(parameter, wsKatalogArtikelstamm.Displaykomponenten));

			return fehlerObjekt;
		}

		private void _InitialisiereImplementation(IDbZugriff dbZugriff)
		{
			_WartService.InitialisiereImplementation(dbZugriff);
			_WaltService.InitialisiereImplementation(dbZugriff);
			_WagrService.InitialisiereImplementation(dbZugriff);
			_WakaService.InitialisiereImplementation(dbZugriff);
			_WkprService.InitialisiereImplementation(dbZugriff);
			_WarmService.InitialisiereImplementation(dbZugriff);
			_WadpService.InitialisiereImplementation(dbZugriff);
		}

		/// <summary>
		/// Wraps the price service's list save in a new collector and returns that collector
		/// instead of the service's object.
		/// </summary>
		private FehlerObjekt _SpeicherePreise(ServerParameter parameter, IList<Wkpr> preise)
		{
			var fehlerObjekt = new FehlerObjekt();
			fehlerObjekt.AddRange(_WkprService.SpeichereListe(parameter, preise));
			return fehlerObjekt;
		}

		/// <summary>
		/// Saves the sizes one at a time, in list order, merging each result into one collector.
		/// </summary>
		private FehlerObjekt _SpeichereGroessen(ServerParameter parameter, IEnumerable<Wagr> groessen)
		{
			var fehlerObjekt = new FehlerObjekt();
			foreach (var groesse in groessen)
			{
				fehlerObjekt.AddRange(_WagrService.Speichere(parameter, groesse));
			}
			return fehlerObjekt;
		}

		private FehlerObjekt _SpeichereDetails(ServerParameter parameter, Warm details)
		{
			return _WarmService.Speichere(parameter, details);
		}

		private FehlerObjekt _SpeichereDisplayKomponenten(
			ServerParameter parameter, IList<Wadp> displayKomponente)
		{
			return _WadpService.SpeichereListe(parameter, displayKomponente);
		}

		/// <summary>
		/// Returns an empty Wkat if an exception occurs. Errors reported through FehlerObjekt are
		/// only logged, and _Wkat is still returned in that case.
		/// </summary>
		public Wkat AktualisiereWsKatalog(ServerParameter parameter,
			Prik prik)
		{
			try
			{
				_AktualisiereWsKatalogInTransaktion(parameter, prik);
			}
			catch (Exception ex)
			{
				LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
				return new Wkat();
			}
			return _Wkat;
		}

		private void _AktualisiereWsKatalogInTransaktion(ServerParameter parameter, Prik prik)
		{
			FehlerObjekt fehlerObjekt = _DbSession().FuehreInTransaktionAus(dbZugriff =>
				_AktualisiereWsKatalog(parameter, prik, dbZugriff));
			if (fehlerObjekt.HatFehler())
			{
				LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehlerObjekt.ToString(), parameter.UserId,
					"IPOS");
			}
		}

		/// <summary>
		/// Looks for the catalog whose fields match the Prik and takes the first hit, creating a
		/// new one if there is none. It then maps the Prik onto it with the current date and saves
		/// it through the same IDbZugriff.
		/// </summary>
		protected FehlerObjekt _AktualisiereWsKatalog(ServerParameter parameter,
			Prik prik,
			IDbZugriff dbZugriff)
		{
			_WkatService.InitialisiereImplementation(dbZugriff);
			_Wkat = _WkatService.HoleAlleFuerFilter(parameter, _PrikFilter(prik)).FirstOrDefault();
			if (_FehltDerKatalog())
			{
				_Wkat = _ErzeugeEinenNeuenKatalog(parameter, dbZugriff);
			}
			_WkatWandler.Wandle(parameter, prik, _Wkat, _AktuellesDatum());
			return _WkatService.Speichere(parameter, _Wkat);
		}

		private bool _FehltDerKatalog()
		{
			return _Wkat == null;
		}

		private Wkat _ErzeugeEinenNeuenKatalog(ServerParameter parameter, IDbZugriff dbZugriff)
		{
			// The key generator has to be bound to the transaction before it hands out a key.
			_SchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
			var wkat = new Wkat
			{
				wkat_key_wkat = _SchluesselGenerator.HoleSchluesselFuer(parameter),
				Status = ElementStatus.Angelegt,
				wkat_anlagedatum = _AktuellesDatum(),
			};
			return wkat;
		}

		/// <summary>
		/// Seven equality criteria. A null Prik field turns into an IstNull criterion, so it
		/// matches only catalogs whose field is also empty.
		/// </summary>
		private IList<Filterkriterium> _PrikFilter(Prik prik)
		{
			var filterListe = new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("wkat_format", prik.prik_format),
				_ErzeugeFilterkriterium("wkat_gln", prik.prik_gln_lieferant),
				_ErzeugeFilterkriterium("wkat_verkaufsland", prik.prik_verkaufsland),
				_ErzeugeFilterkriterium("wkat_key_kund", prik.prik_key_kund),
				_ErzeugeFilterkriterium("wkat_kataloggruppe", prik.prik_kataloggruppe),
				_ErzeugeFilterkriterium("wkat_gln_verband", prik.prik_gln_verband)
			};
		    filterListe.Add(_ErzeugeFilterkriterium("wkat_katalognr", prik.prik_katalognr));
			return filterListe;
		}

		/// <summary>
		/// Checks the record and corrects the catalog article's date values before handing it to
		/// Speichere.
		/// </summary>
		public FehlerObjekt PruefeUndSpeichere(ServerParameter parameter, Wkat wsKatalog, WsKatalogArtikelstamm wsKatalogArtikelstamm)
		{
			_WsKatalogArtikelPruefer.Pruefe(parameter, wsKatalog, wsKatalogArtikelstamm);
			_WsKatalogArtikelDatumsKorrigierer.KorrigiereDatumsWerte(wsKatalog, wsKatalogArtikelstamm.Katalogartikel);
			return Speichere(parameter, wsKatalogArtikelstamm);
		}

		/// <summary>
		/// Looks for stored sizes that use any of these cleansed EANs but belong to a different
		/// Wart, taking the Wart key of the first size for all of them. Example: the sizes belong
		/// to Wart 7 and one has EAN X; if Wart 9 already has a size with X, the method returns
		/// false.
		/// </summary>
		private bool _SindEansEindeutig(ServerParameter parameter, IList<Wagr> groessen)
		{
			var eanfilter = groessen.Select(wagr => new Filterkriterium
			{
				Filtertyp = Filtertyp.OhneAllgemein,
				Operator = Operator.Gleich,
				Wert = wagr.wagr_ean_bereinigt,
				Tabellenfeld = "wagr_ean_bereinigt",
			}).ToList();

			var filterkriterium = new List<Filterkriterium>
			{
				new Filterkriterium
				{
					Filtertyp = Filtertyp.Allgemein,
					Operator = Operator.Ungleich,
					Wert = groessen[0].wagr_key_wart,
					Tabellenfeld = "wagr_key_wart",
				},
				new Filterkriterium
				{
					Filtertyp = Filtertyp.OhneAllgemein,
					Operator = Operator.Gleich,
					FilterListe = eanfilter
				}
			};
			var wagrlist = _WagrService.HoleAlleFuerFilter(parameter, filterkriterium);
			return !wagrlist.Any();
		}

		/// <summary>
		/// Filters on the catalog and catalog article keys rather than the Wart key, so display
		/// components belong to the Waka.
		/// </summary>
		private IList<Wadp> _LadeDisplayKomponenten(ServerParameter parameter, Waka waka)
		{
			var filterKriterien = new List<Filterkriterium>
			{
				_ErzeugeFilterkriterium("wadp_key_wkat", waka.waka_key_wkat),
				_ErzeugeFilterkriterium("wadp_key_waka", waka.waka_key_waka)
			};
			return _WadpService.HoleAlleFuerFilter(parameter, filterKriterien);
		}
	}
}
