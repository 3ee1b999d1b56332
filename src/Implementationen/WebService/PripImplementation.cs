/*
 * Service for Prip records that saves single records or lists on a database access supplied by the
 * caller. It also sets a status on a list of records and asks the mapper for the highest Prip key
 * under a Prik key.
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
    public class PripImplementation : ImplementationenBasis<Prip, IPripMapper>, IPripService, INachrichtenImportImplementation<Prip>
    {
        public PripImplementation() : base(DatenMapperFabrik.Erzeuge<IPripMapper>())
        {
        }

        public PripImplementation(IPripMapper mapper) : base(mapper)
        {
        }

        public PripImplementation(IPripMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prip element,
            IDbZugriff dbZugriff)
        {
            // Binding to the given access must come first, so the save goes through it.
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, element);
        }

        /// <summary>
        /// Unlike the Prik, Prsk, Prsp and Prss services, this one supports list saving: it binds
        /// to the given database access, then uses the base list save.
        /// </summary>
        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Prip> elemente, IDbZugriff dbZugriff)
        {
            InitialisiereImplementation(dbZugriff);
            return base.SpeichereListe(parameter, elemente);
        }

        public void SetzeStatus(ServerParameter parameter, List<Prip> artikelgroessen, EdifactDateiStatus status)
        {
            Mapper.SetzeStatus(parameter, artikelgroessen, status);
        }

        /// <summary>
        /// Passes the Prik key straight to the mapper and returns its result unchanged.
        /// </summary>
        public int HoleMaxPripKeyFuerEinenPrikKey(ServerParameter parameter, int keyPrik)
        {
            return Mapper.HoleMaxPripKeyFuerEinenPrikKey(parameter, keyPrik);
        }
    }
}
