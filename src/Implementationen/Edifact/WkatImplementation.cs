/*
 * WCF service for Wkat records whose behaviour all comes from ImplementationenBasis with an
 * IWkatMapper; the constructors only choose the mapper and, optionally, the session factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Edifact
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WkatImplementation : ImplementationenBasis<Wkat, IWkatMapper>, IWkatService
    {
        /// <summary>
        /// The parameterless constructor obtains its mapper from DatenMapperFabrik rather than
        /// creating a concrete class.
        /// </summary>
        public WkatImplementation()
            : base(DatenMapperFabrik.Erzeuge<IWkatMapper>())
        {
        }

        public WkatImplementation(IWkatMapper mapper)
            : base(mapper)
        {
        }

        public WkatImplementation(IWkatMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
