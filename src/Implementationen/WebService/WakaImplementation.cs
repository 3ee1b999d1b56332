/*
 * Service for catalogue articles (Waka) that passes data access through to the IWakaMapper held by
 * its base class. Lookups return the first row the mapper gives, or null when it returns nothing
 * or null. New articles are built in memory with a key from a generator.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class WakaImplementation : ImplementationenBasis<Waka, IWakaMapper>, IWakaService
    {
        #region Konstruktoren
        public WakaImplementation()
            : base(DatenMapperFabrik.Erzeuge<IWakaMapper>())
        {
        }

        public WakaImplementation(IWakaMapper mapper)
            : base(mapper)
        {
        }

        public WakaImplementation(IWakaMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
        #endregion

        /// <summary>
        /// glnLieferant is not passed on: the lookup uses only the catalogue key and the EAN. When
        /// there are several hits, the first in mapper order wins.
        /// </summary>
        public Waka HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, string glnLieferant, string ean)
        {
            IList<Waka> wakas = Mapper.HoleKatalogartikelFuer(serverParameter, keyWkat, ean);
            return wakas != null && wakas.Count > 0 ? wakas[0] : null;
        }

        public Waka HoleKatalogartikelFuer(ServerParameter serverParameter, int keyWkat, int keyWart)
        {
            IList<Waka> wakas = Mapper.HoleKatalogartikelFuer(serverParameter, keyWkat, keyWart);
            return wakas != null && wakas.Count > 0 ? wakas[0] : null;
        }

        /// <summary>
        /// Does not store the article. It creates a generator for each call and fills in status
        /// Neu, the catalogue key and a freshly drawn article key.
        /// </summary>
        public Waka ErzeugeEinenNeuenKatalogartikelMitSchluessel(ServerParameter parameter, int keyWkat)
        {
            var generator = SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(WakaSchluesselGenerator));
            var waka = new Waka
            {
                Status = ElementStatus.Neu,
                waka_key_wkat = keyWkat,
                waka_key_waka = generator.HoleSchluesselFuer(parameter)
            };
            return waka;
        }


        /// <summary>
        /// Returns the mapper's error object unchanged.
        /// </summary>
        public FehlerObjekt AktualisiereAlleEkSetWerte(ServerParameter serverParameter)
        {
            return Mapper.AktualisiereAlleEkSetWerte(serverParameter);
        }

        public IList<Waka> HoleBildnamenListe(ServerParameter parameter, IList<Filterkriterium> filter)
        {
            return Mapper.HoleBildnamenListe(parameter, filter);
        }

        public IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka)
        {
            return Mapper.HoleDisplaykomponentenFuer(parameter, keyWkat, keyWaka);
        }
    }
}
