/*
 * Service for Wagr records that refuses to save one whose cleaned EAN is already stored under a
 * different wagr_key_wart. Speichere first rejects null arguments. It then loads every Wagr with
 * the same wagr_ean_bereinigt and adds one error message per match with another key_wart, all
 * before any save happens. The check is skipped when the record's wagr_ean matches an entry in
 * ZuLoeschendePositionen, a list of Prip records that callers can fill before saving.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class WagrImplementation : ImplementationenBasis<Wagr, IWagrMapper>, IWagrService
    {
        private IList<Prip> _ZuLoeschendePositionen;

        public WagrImplementation()
            : base(new WagrMapper())
        {}

        public WagrImplementation(IWagrMapper mapper) : base(mapper)
        {
        }

        public WagrImplementation(IWagrMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// Never returns null: a list that was never set or was set to null is replaced by a new
        /// empty list on the next read.
        /// </summary>
        public IList<Prip> ZuLoeschendePositionen
        {
            get
            {
                if (_ZuLoeschendePositionen == null)
                {
                    _ZuLoeschendePositionen = new List<Prip>();
                }

                return _ZuLoeschendePositionen;
            }
            set { _ZuLoeschendePositionen = value; }
        }

        public ObservableCollection<Wagr> HoleKeyWartFuer(IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleKeyWartFuer(filterkriterien);
        }

        public override FehlerObjekt Speichere(ServerParameter serverparameter, Wagr element)
        {
            _PruefeParameter(serverparameter, element);
            // When duplicates are found, the base save is skipped and only the collected errors
            // are returned.
            var doppelteEanFehler = _PruefeAufDopplteEan(serverparameter, element);
            if (doppelteEanFehler.HatFehler())
            {
                return doppelteEanFehler;
            }

            return base.Speichere(serverparameter, element);
        }

        private FehlerObjekt _PruefeAufDopplteEan(ServerParameter serverparameter, Wagr element)
        {
            var fehler = new FehlerObjekt();
			var liste = HoleAlleFuerFilter(serverparameter, _ErstelleEanFilter(element));
			
			// With no stored record carrying the same cleaned EAN, an empty FehlerObjekt results
			// and the deletion list is never consulted.
			if (liste.Count > 0)
			{
				fehler = _PruefeAufEanBeiAnderemArtikel(liste, element);
			}
            return fehler;
        }

        private FehlerObjekt _PruefeAufEanBeiAnderemArtikel(IEnumerable<Wagr> liste, Wagr element)
        {
            var ergebnis = new FehlerObjekt();

            // If the EAN matches a Prip in ZuLoeschendePositionen, the found records are ignored
            // and an empty FehlerObjekt is returned.
            if (PositionSollGeloeschtWerden(element.wagr_ean))
            {
                return ergebnis;
            }

            foreach (var groesse in liste)
            {
                // Records already under the same key_wart do not count as duplicates. Example:
                // saving under key_wart 5 while stored records carry key_wart 3 and 5 gives one
                // message, for the record with 3.
                if (groesse.wagr_key_wart != element.wagr_key_wart)
                {
                    ergebnis.Add(_ErstelleFehlermeldung(element, groesse));
                }
            }

            return ergebnis;
        }

        public bool PositionSollGeloeschtWerden(string ean)
        {
            return _EanIstInDerListeZuLoeschenderPositionen(ean);
        }

        public bool PositionSollNichtGeloeschtWerden(string ean)
        {
            return !_EanIstInDerListeZuLoeschenderPositionen(ean);
        }

        private bool _EanIstInDerListeZuLoeschenderPositionen(string ean)
        {
            // Both sides pass through EntferneFuehrendeNullen before comparing, and the match is
            // made between wagr_ean and prip_ean in that form, not on wagr_ean_bereinigt.
            string eanohne = ean.EntferneFuehrendeNullen();
            return ZuLoeschendePositionen.Any(x => x.prip_ean.EntferneFuehrendeNullen().Equals(eanohne));
        }

        private string _ErstelleFehlermeldung(Wagr element, Wagr groesse)
        {
            return string.Format("Es wurde die EAN '{0}' schon beim key_Wart {1} verwendet. Sollte jetzt für key_Wart {2} gespeichert werden",
                element.wagr_ean, groesse.wagr_key_wart, element.wagr_key_wart);
        }

        private List<Filterkriterium> _ErstelleEanFilter(Wagr element)
        {
            return new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.StandardFilter, 
                                                Operator.Gleich, "wagr_ean_bereinigt", element.wagr_ean_bereinigt)};
        }

        private void _PruefeParameter(ServerParameter serverparameter, Wagr element)
        {
            if (serverparameter == null)
            {
                throw new System.ArgumentNullException("serverparameter");
            }
            
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
        }
    }
}
