/*
 * Reads Zast data through the mapper supplied to the ImplementationenBasis base. Each query method
 * builds its own ServerParameter with UserId "Zast" and forwards all of its arguments to the
 * mapper method of the same name. The constructors differ only in whether the mapper and session
 * factory are created by default or passed in. No method here checks or changes its arguments or
 * results.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace ElvoNex.Implementationen.WebService
{
    public class ZastImplementation : ImplementationenBasis<Zast, IZastMapper>, IZastService
    {
        public ZastImplementation() : base(DatenMapperFabrik.Erzeuge<IZastMapper>())
        {
        }

        public ZastImplementation(IZastMapper mapper)
            : base(mapper)
        {
        }

        public ZastImplementation(IZastMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public IList<Zast> HoleDatenFuerAuswahlArtikel(IList<Filterkriterium> filterkriterien, string orderByStatement,
                                                        string maxErgebnismenge, string kundengln, bool wkliErgaenzung, int kundNr)
        {
            // The user id comes from this new ServerParameter rather than from the caller, so the
            // mapper sees "Zast" for every query made here.
            var param = new ServerParameter { UserId = "Zast" };

            return Mapper.HoleDatenFuerAuswahlArtikel(param, filterkriterien, orderByStatement, maxErgebnismenge, kundengln, wkliErgaenzung, kundNr);
        }

        public IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(IList<Filterkriterium> filterkriterien, string orderByStatement,
                                                        string maxErgebnismenge, string kundengln, bool wkliErgaenzung, int kundNr)
        {
            var param = new ServerParameter { UserId = "Zast" };

            // Takes the same arguments as HoleDatenFuerAuswahlArtikel and differs only in the
            // mapper method it calls.
            return Mapper.HoleDatenFuerAuswahlArtikelNurMemTab(param, filterkriterien, orderByStatement, maxErgebnismenge, kundengln, wkliErgaenzung, kundNr);
        }

        public IList<Zast> HoleWebServiceBildNamen(IList<Filterkriterium> filterkriterien)
        {
            var param = new ServerParameter { UserId = "Zast" };

            return Mapper.HoleWebServiceBildNamen(param, filterkriterien);
        }

        public KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum)
        {

            var param = new ServerParameter { UserId = "Zast" };

            // abdatum is passed on as a string without parsing, so its format is whatever the
            // mapper expects.
            return Mapper.HoleGeaenderteKatalogArtikel(param, abdatum);
        }
    }
}
