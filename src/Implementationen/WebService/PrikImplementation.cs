/*
 * Service for Prik records that saves them and sets their EdifactDateiStatus through the mapper.
 * It also hands out the first active catalog for processing, marking it Gesperrt as it does so.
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

    public class PrikImplementation : ImplementationenBasis<Prik, IPrikMapper>, IPrikService, INachrichtenImportImplementation<Prik>
    {
        /// <summary>
        /// Static, so one lock is shared by every instance in the process.
        /// </summary>
        private static readonly object _KatalogBearbeitungSperre = new object();

        public PrikImplementation() : base(DatenMapperFabrik.Erzeuge<IPrikMapper>())
        {
        }

        public PrikImplementation(IPrikMapper mapper) : base(mapper)
        {
        }

        public PrikImplementation(IPrikMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Prik element,
            IDbZugriff dbZugriff)
        {
            // Binds the implementation to the caller's database access before saving, so the save
            // goes through that access.
            InitialisiereImplementation(dbZugriff);
            return Speichere(parameter, element);
        }

        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Prik> elemente, IDbZugriff dbZugriff)
        {
            throw new System.NotSupportedException();
        }
        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public Prik HoleErstenAktivenKatalogFuerBearbeitung(ServerParameter parameter)
        {
            // Fetching the catalog and setting it to Gesperrt happen under the same lock, so two
            // callers in this process cannot both receive a catalog before either has marked it.
            // When the mapper finds none, null is returned.
            lock (_KatalogBearbeitungSperre)
            {
                var ergebnis = Mapper.HoleErstenAktivenKatalogFuerBearbeitung(parameter);
                if (ergebnis != null)
                {
                    SetzeStatus(parameter, ergebnis, EdifactDateiStatus.Gesperrt);
                    return ergebnis;
                }
            }

            return null;
        }

        public void SetzeStatus(ServerParameter parameter, Prik katalog, EdifactDateiStatus status)
        {
            Mapper.SetzeStatus(parameter, status, katalog);
        }
    }
}
