/*
 * Saves and loads PricatSortPosition groups, each a Sortiment (Prss) with its Positionen (Prsp),
 * by plugging a Prss service and a Prsp service into the generic message-import base. On saving,
 * the Sortiment goes to the Prss service. Each position then gets the Sortiment's prss_key_prss
 * copied into it and is saved through the Prsp service. Both services are first bound to the
 * base's _DbZugriff. On loading, LadeFuer finds every Prss of a given Prsk and, for each one, the
 * Prsp records matching both its keys; it keeps the ServerParameter in a field that the private
 * loaders read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class PricatSortPositionImplementation : NachrichtenImportImplementation<PricatSortPosition, Prss, Prsp>, IPricatSortPositionService
    {
        /// <summary>
        /// Set by LadeFuer and read by the private loaders, so it holds the parameter of the most
        /// recent LadeFuer call on this instance.
        /// </summary>
        private ServerParameter _Parameter;
        /// <summary>
        /// Default wiring is a new DbSessionFactory plus new Prss and Prsp services, with no key
        /// generator handed to the base.
        /// </summary>
        public PricatSortPositionImplementation()
            : this(new DbSessionFactory(), new PrssImplementation(), new PrspImplementation(), null)
        { }

        public PricatSortPositionImplementation(IDbSessionFactory factory, INachrichtenImportImplementation<Prss> serviceKopf, INachrichtenImportImplementation<Prsp> servicePosition, ISchluesselGenerator schluesselGenerator)
            : base(factory, serviceKopf, servicePosition, schluesselGenerator)
        {
        }
        protected override FehlerObjekt _SpeichereNachrichtenkopf(ServerParameter parameter)
        {
            // The header service is bound to the base's database access before saving, so the
            // Sortiment is written through that access.
            _ServiceKopf.InitialisiereImplementation(_DbZugriff);
            return _ServiceKopf.Speichere(parameter, _Nachricht.Sortiment);
        }

        /// <summary>
        /// Returns an empty FehlerObjekt and writes no key into the header; the positions take
        /// their key from the Sortiment in _SpeichereNachrichtenpositionen instead.
        /// </summary>
        protected override FehlerObjekt _TrageNeuenSchluesselInKopfEin(ServerParameter parameter)
        {
            return new FehlerObjekt();
        }

        protected override FehlerObjekt _SpeichereNachrichtenpositionen(ServerParameter parameter)
        {
            // Read once before the loop, so every position receives the same prss_key_prss that
            // the Sortiment holds at this point.
            var schluesselFuerPositionen = _Nachricht.Sortiment.prss_key_prss;
            _ServicePosition.InitialisiereImplementation(_DbZugriff);
            // Stops at the first position whose save reports an error and returns that error;
            // positions saved before it are not undone here. With no positions, an empty
            // FehlerObjekt is returned.
            foreach (var position in _Nachricht.Positionen)
            {
                _SchluesselFuerNachrichtenpositionEintragen(position, schluesselFuerPositionen);
                var fehler = _SpeichereNachrichtenposition(parameter, position);
                if (fehler.HatFehler())
                {
                    return fehler;
                }
            }

            return new FehlerObjekt();
        }


        protected override void _SchluesselFuerNachrichtenpositionEintragen(Prsp pos, int key)
        {
            pos.prsp_key_prss = key;
        }

        public void InitialisiereImplementation(IDbZugriff dbZugriff)
        {

        }

        public IList<PricatSortPosition> LadeFuer(ServerParameter parameter, Prsk kopf)
        {
            // Must be stored first, because the loaders below read _Parameter rather than taking
            // it as an argument.
            _Parameter = parameter;
            var sortimente = _LadeSortimenteFuer(kopf);
            // ToList runs the lazy Select at once, so all positions are loaded while _Parameter
            // still holds this call's value. Example: a kopf with prsk_key_prsk 7 whose Sortimente
            // have keys 10 and 11 yields two entries. The first holds the Prsp records with
            // prsp_key_prsk 7 and prsp_key_prss 10.
            return sortimente
                            .Select(this._ErstelleNeuePricatSortPositionFuer)
                            .ToList();
        }

        private PricatSortPosition _ErstelleNeuePricatSortPositionFuer(Prss sortiment)
        {
            return new PricatSortPosition()
            {
                Sortiment = sortiment,
                Positionen = _LadeSortimentpositionen(sortiment),
            };
        }

        private IEnumerable<Prss> _LadeSortimenteFuer(Prsk kopf)
        {
            var filter = _ErstelleFilterFuerSortimenteAus(kopf);
            return _ServiceKopf.HoleAlleFuerFilter(_Parameter, filter);
        }

        private IList<Filterkriterium> _ErstelleFilterFuerSortimenteAus(Prsk kopf)
        {
            return new List<Filterkriterium>(new[]
            {
                _FilterkriteriumFuer("prss_key_prsk", kopf.prsk_key_prsk), 

            });
        }

        private IList<Prsp> _LadeSortimentpositionen(Prss sortiment)
        {
            var filter = _ErstelleFilterFuerSortimentpositionenAus(sortiment);
            return _ServicePosition.HoleAlleFuerFilter(_Parameter, filter);
        }

        private IList<Filterkriterium> _ErstelleFilterFuerSortimentpositionenAus(Prss sortiment)
        {
            // Filters on both the Prsk key and the Prss key of the Sortiment, not on the Prss key
            // alone.
            return new List<Filterkriterium>(new[]
            {
                _FilterkriteriumFuer("prsp_key_prsk", sortiment.prss_key_prsk), 
                _FilterkriteriumFuer("prsp_key_prss", sortiment.prss_key_prss), 
            });
        }

        /// <summary>
        /// Builds a StandardFilter with Operator.Gleich on one table field for the given value.
        /// </summary>
        private Filterkriterium _FilterkriteriumFuer(string tabellenFeld, object wert)
        {
            return new Filterkriterium()
            {
                Filtertyp = Filtertyp.StandardFilter,
                Operator = Operator.Gleich,
                Tabellenfeld = tabellenFeld,
                Wert = wert,
            };
        }

        /// <summary>
        /// This service loads only through LadeFuer and saves only through the import base;
        /// filtered loading and list saving throw NotSupportedException.
        /// </summary>
        public ObservableCollection<PricatSortPosition> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            throw new System.NotSupportedException();
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<PricatSortPosition> elemente)
        {
            throw new System.NotSupportedException();
        }
    }
}
