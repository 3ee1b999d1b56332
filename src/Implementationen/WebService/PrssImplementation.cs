/*
 * Service for Prss records, each belonging to a Prsk and grouping Prsp positions, that saves one
 * record at a time on a database access supplied by the caller; list saving throws
 * NotSupportedException.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class PrssImplementation : ImplementationenBasis<Prss, IPrssMapper>, IPrssService, INachrichtenImportImplementation<Prss>
    {
        public PrssImplementation() : base(DatenMapperFabrik.Erzeuge<IPrssMapper>())
        {
        }

        public PrssImplementation(IPrssMapper mapper) : base(mapper)
        {
        }

        public PrssImplementation(IPrssMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prss element,
            IDbZugriff dbZugriff)
        {
            // Binding to the given access first means the save goes through it, not through
            // whatever access the instance held before.
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, element);
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Prss> elemente, IDbZugriff dbZugriff)
        {
            throw new System.NotSupportedException();
        }
    }
}
