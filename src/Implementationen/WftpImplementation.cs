/*
 * WCF service for Wftp records with no operations of its own: everything comes from
 * ImplementationenBasis. The constructors choose the mapper, by default one from
 * DatenMapperFabrik, and an optional session factory.
 */
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WftpImplementation : ImplementationenBasis<Wftp, IWftpMapper>, IWftpService
    {
        public WftpImplementation()
            : base(DatenMapperFabrik.Erzeuge<IWftpMapper>())
        {
        }

        public WftpImplementation(IWftpMapper mapper)
            : base(mapper)
        {
        }

        public WftpImplementation(IWftpMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
    }
}
