/*
 * Service for Prsk records that saves one record at a time on a database access supplied by the
 * caller; list saving throws NotSupportedException.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using Implementationen;
using System.Collections.Generic;

namespace ElvoNex.Implementationen.WebService
{
    public class PrskImplementation : ImplementationenBasis<Prsk, IPrskMapper>, IPrskService, INachrichtenImportImplementation<Prsk>
    {
        public PrskImplementation()
            : base(DatenMapperFabrik.Erzeuge<IPrskMapper>())
        {
        }

        public PrskImplementation(IPrskMapper mapper)
            : base(mapper)
        {
        }

        public PrskImplementation(IPrskMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prsk element, IDbZugriff dbZugriff)
        {
            // InitialisiereImplementation must run before Speichere, so the save goes through the
            // database access the caller passed in.
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, element);
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Prsk> elemente, IDbZugriff dbZugriff)
        {
            throw new System.NotSupportedException();
        }
    }
}
