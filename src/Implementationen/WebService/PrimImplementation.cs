/*
 * Prim service that also serves the EDIFACT message import, letting saves join a transaction the
 * caller already holds. The default mapper comes from DatenMapperFabrik rather than being
 * constructed directly.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class PrimImplementation : global::Implementationen.ImplementationenBasis<Prim, IPrimMapper>, IPrimService, INachrichtenImportImplementation<Prim>
    {
        public PrimImplementation()
            : base(DatenMapperFabrik.Erzeuge<IPrimMapper>()) { }

        public PrimImplementation(IPrimMapper mapper)
            : base(mapper) { }

        public PrimImplementation(IPrimMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }

        /// <summary>
        /// InitialisiereImplementation must run before Speichere so the save goes through the
        /// passed dbZugriff; the list save below follows the same order.
        /// </summary>
        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prim details, IDbZugriff dbZugriff)
        {
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, details);
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, System.Collections.Generic.IList<Prim> details, IDbZugriff dbZugriff)
        {
            InitialisiereImplementation(dbZugriff);
            return base.SpeichereListe(parameter, details);
        }

        /// <summary>
        /// Does nothing, so no status is ever written for Prim records.
        /// </summary>
        public void SetzeStatus(ServerParameter parameter, System.Collections.Generic.List<Prim> details, EdifactDateiStatus status)
        {
           // Nicht unterstützt.
        }
    }
}
