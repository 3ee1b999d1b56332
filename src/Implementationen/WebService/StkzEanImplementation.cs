/*
 * Service for StkzEan data on ImplementationenBasis over StkzEanAbbildung records; its one query
 * asks the mapper with the last fetch time and copies each mapped row into a plain StkzEan.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.WebService.Abbildungen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace ElvoNex.Implementationen.WebService
{
    public class StkzEanImplementation : global::Implementationen.ImplementationenBasis<StkzEanAbbildung, IStkzEanMapper>, IStkzEanService
    {
        public StkzEanImplementation()
            : base(new StkzEanMapper()) { }

        public StkzEanImplementation(IStkzEanMapper mapper)
            : base(mapper) { }

        public StkzEanImplementation(IStkzEanMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }

        public IList<StkzEan> HoleNeueSortimentskennzeichen(ServerParameter serverParameter, System.DateTime letzterAbruf)
        {
            var liste = Mapper.HoleNeueSortimentskennzeichen(serverParameter, letzterAbruf);

            // Only Ean and Stkz are carried over; the result is a new list in the mapper's order.
            return liste.Select(x => new StkzEan { Ean = x.Ean, Stkz = x.Stkz }).ToList();
        }

    }
}
