/*
 * Service for Prsp records, the positions stored under a Prss, that saves one record at a time on
 * a database access supplied by the caller; list saving throws NotSupportedException.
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
    public class PrspImplementation : ImplementationenBasis<Prsp, IPrspMapper>, IPrspService, INachrichtenImportImplementation<Prsp>
    {
        public PrspImplementation() : base(DatenMapperFabrik.Erzeuge<IPrspMapper>())
        {
        }

        public PrspImplementation(IPrspMapper mapper) : base(mapper)
        {
        }

        public PrspImplementation(IPrspMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prsp element,
            IDbZugriff dbZugriff)
        {
            // Binding to the given access first means the save goes through it, not through
            // whatever access the instance held before.
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, element);
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Prsp> elemente, IDbZugriff dbZugriff)
        {
            throw new System.NotSupportedException();
        }
    }
}
