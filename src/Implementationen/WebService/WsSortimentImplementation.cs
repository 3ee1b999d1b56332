/*
 * Loads a web-service sortiment, made of a Wksk head with its Wksp positions, for a catalog
 * article and EAN, and saves such a sortiment inside one database transaction. LadeFuer runs its
 * steps in a fixed order, each storing its result in a field for the next step: the head lookup,
 * then the positions lookup by the head's key, then assembly into a new WsSortiment. Speichere
 * writes the head first and the positions only if the head was saved without error, assigning new
 * keys to elements whose status is Neu.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class WsSortimentImplementation : IWsSortimentService
	{
        public WsSortimentImplementation() :
            this(new WkskImplementation(), new WkspImplementation(), new DbSessionFactory(), 
                SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WkskSchluesselGenerator)), 
                SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WkspSchluesselGenerator)))
	    {
	    }

		/// <summary>
		/// Because this field is static, every constructor call replaces the factory for all
		/// instances.
		/// </summary>
		internal static IDbSessionFactory _SessionFactory;

        /// <summary>
        /// Evaluated on every call, so the session comes from whichever factory was assigned last,
        /// not necessarily the one passed to this instance.
        /// </summary>
        protected Func<IDbSession> _DbSession = () => _SessionFactory.CreateSession();

        public WsSortimentImplementation(IWkskService wkskService, IWkspService wkspService, IDbSessionFactory sessionFactory, ISchluesselGenerator wkskSchluesselGenerator,
            ISchluesselGenerator wkspSchluesselGenerator)
        {
            _WkskService = wkskService;
            _WkspService = wkspService;
            _SessionFactory = sessionFactory;
            _WkskSchluesselGenerator = wkskSchluesselGenerator;
            _WkspSchluesselGenerator = wkspSchluesselGenerator;
        }

        public WsSortiment LadeFuer(ServerParameter parameter, Waka katalogArtikel, string sortimentsEan)
        {
            _PruefeUndSpeichereParameter(parameter, katalogArtikel, sortimentsEan);
            _HoleSortimentFuer();
            _HolePositionenFuer();
            _ErzeugeSortiment();
            return _WsSortiment;
        }

        private void _ErzeugeSortiment()
        {
            _WsSortiment = new WsSortiment
            {
                Sortiment = _Sortiment,
                Positionen = _Positionen
            };
        }

        private void _HolePositionenFuer()
        {
            // _Sortiment is dereferenced without a null check, so a null head from
            // HoleSortimentFuer would throw here. A null position list is replaced by an empty
            // list.
            _Positionen = _WkspService.HolePositionenFuer(_Parameter, _Sortiment.wksk_key_wksk) ?? new List<Wksp>();
        }

        /// <summary>
        /// Only stores the arguments; none of them is checked.
        /// </summary>
        private void _PruefeUndSpeichereParameter(ServerParameter parameter, Waka katalogArtikel, string sortimentsEan)
        {
            _Parameter = parameter;
            _KatalogArtikel = katalogArtikel;
            _SortimentEan = sortimentsEan;
        }

        private void _HoleSortimentFuer()
        {
            _Sortiment = _WkskService.HoleSortimentFuer(_Parameter, _KatalogArtikel.waka_key_wkat, _KatalogArtikel.waka_key_wart, 
                _KatalogArtikel.waka_key_waka, _SortimentEan);
        }

        /// <summary>
        /// Any exception, including one raised while opening the session, is logged with the user
        /// id and turned into a DatenbankFehler result. The user id is empty when parameter is
        /// null. Errors returned by the transaction body are passed back unchanged.
        /// </summary>
        public FehlerObjekt Speichere(ServerParameter parameter, WsSortiment wsSportiment)
        {
            try
            {
                return _DbSession().FuehreInTransaktionAus(_SpeichereWsSortimentInTransaktion(wsSportiment, parameter));
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter == null ? String.Empty : parameter.UserId, "IPOS");
                return new FehlerObjekt(FehlerNummer.DatenbankFehler);
            }
        }

        /// <summary>
        /// Returns the transaction body instead of running it; the method is protected virtual so
        /// that a subclass can supply a different body.
        /// </summary>
        protected virtual Func<IDbZugriff, FehlerObjekt> _SpeichereWsSortimentInTransaktion(WsSortiment wsSportiment, ServerParameter parameter)
        {
            return dbZugriff =>
            {
                FehlerObjekt fehler = _SpeichereSortiment(wsSportiment, parameter, dbZugriff);
                if (!fehler.HatFehler())
                {
                    _SpeicherePositionen(parameter, dbZugriff, wsSportiment, fehler);
                }
                return fehler;
            };
        }

        /// <summary>
        /// Positions are saved in list order, and save errors are collected while the loop
        /// continues. The HatFehler check after key generation sees every message collected so far,
        /// so a key error ends the loop. An earlier save error also ends it, as soon as the next
        /// new position is reached.
        /// </summary>
        private void _SpeicherePositionen(ServerParameter parameter, IDbZugriff dbZugriff, WsSortiment wsSortiment, FehlerObjekt fehler)
        {
            _WkspService.InitialisiereImplementation(dbZugriff);
            foreach (var position in wsSortiment.Positionen)
            {
                if (position.Status == ElementStatus.Neu)
                {
                    fehler.Fehlermeldungen.AddRange(_SetzeWkspSchluessel(position, parameter, dbZugriff)
                        .Fehlermeldungen);
                    if (fehler.HatFehler())
                    {
                        return;
                    }
                }
                // New positions take the head's key, for example wksp_key_wksk 17 under head 17;
                // for a new head this key was assigned just before, in _SpeichereSortiment.
                // Existing positions keep their own value.
                position.wksp_key_wksk = position.Status == ElementStatus.Neu ? wsSortiment.Sortiment.wksk_key_wksk : position.wksp_key_wksk;
                fehler.Fehlermeldungen.AddRange(_WkspService.Speichere(parameter, position).Fehlermeldungen);
            }
        }

        private FehlerObjekt _SetzeWkspSchluessel(Wksp wksp, ServerParameter parameter, IDbZugriff dbZugriff)
        {
            // Binds the generator to the current transaction's database access before each key
            // request.
            _WkspSchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
            try
            {
                wksp.wksp_key_wksp = _WkspSchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            catch(Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                return new FehlerObjekt(ex.Message, null);
            }
            return new FehlerObjekt();
        }

        /// <summary>
        /// A new head receives its key before it is saved. If key generation fails, the head is not
        /// saved and the caller skips the positions.
        /// </summary>
        private FehlerObjekt _SpeichereSortiment(WsSortiment wsSortiment, ServerParameter parameter, IDbZugriff dbZugriff)
        {
            if (wsSortiment.Sortiment.Status == ElementStatus.Neu)
            {
                var schluesselFehler = _SetzeWkskSchluessel(wsSortiment.Sortiment, parameter, dbZugriff);
                if (schluesselFehler.HatFehler())
                {
                    return schluesselFehler;
                }
            }
            _WkskService.InitialisiereImplementation(dbZugriff);
            return _WkskService.Speichere(parameter, wsSortiment.Sortiment);
        }

        private FehlerObjekt _SetzeWkskSchluessel(Wksk sortiment, ServerParameter parameter, IDbZugriff dbZugriff)
        {
            _WkskSchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
            try
            {
                sortiment.wksk_key_wksk = _WkskSchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                return new FehlerObjekt(ex.Message, null);
            }
            return new FehlerObjekt();
        }

        private readonly IWkskService _WkskService;
        private readonly IWkspService _WkspService;
        private readonly ISchluesselGenerator _WkskSchluesselGenerator;
        private readonly ISchluesselGenerator _WkspSchluesselGenerator;

        private WsSortiment _WsSortiment;
        private Wksk _Sortiment;
        private IList<Wksp> _Positionen;

        private ServerParameter _Parameter;
        private Waka _KatalogArtikel;
        private string _SortimentEan;
    }
}
