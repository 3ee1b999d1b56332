/*
 * WCF service for Wesk records on ImplementationenBasis; LoescheAlle forwards to the mapper's
 * AllesLoeschen with the caller's ServerParameter.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WeskImplementation : ImplementationenBasis<Wesk, IWeskMapper>, IWeskService
    {
        /// <summary>
        /// The parameterless constructor creates a concrete WeskMapper directly; the other
        /// constructors accept any IWeskMapper and an optional session factory.
        /// </summary>
        public WeskImplementation()
            : base(new WeskMapper())
        {
        }

        public WeskImplementation(IWeskMapper mapper)
            : base(mapper)
        {
        }

        public WeskImplementation(IWeskMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public void LoescheAlle(ServerParameter serverParameter)
        {
            Mapper.AllesLoeschen(serverParameter);
        }
    }
}
