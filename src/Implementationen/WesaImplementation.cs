/*
 * WCF service for Wesa records built on ImplementationenBasis, whose default constructor gets its
 * mapper from DatenMapperFabrik. LoescheAlle is its only added operation and hands the call to the
 * mapper's AllesLoeschen.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace Implementationen
{
    /// <summary>
    /// PerSession gives each client session its own service instance;
    /// IncludeExceptionDetailInFaults sends exception details to the client in faults.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WesaImplementation : ImplementationenBasis<Wesa, IWesaMapper>, IWesaService
    {
        public WesaImplementation()
            : base(DatenMapperFabrik.Erzeuge<IWesaMapper>())
        {
        }

        public WesaImplementation(IWesaMapper mapper)
            : base(mapper)
        {
        }

        public WesaImplementation(IWesaMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public void LoescheAlle(ServerParameter serverParameter)
        {
            Mapper.AllesLoeschen(serverParameter);
        }
    }
}
