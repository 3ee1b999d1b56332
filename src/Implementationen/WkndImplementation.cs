/*
 * WCF service for Wknd records on ImplementationenBasis that defaults to a new WkndMapper. Its one
 * added operation, HoleEccKunden, returns the mapper's result for the given ServerParameter.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WkndImplementation : ImplementationenBasis<Wknd, IWkndMapper>, IWkndService
    {
        public WkndImplementation()
            : base(new WkndMapper())
        {
        }

        public WkndImplementation(IWkndMapper mapper)
            : base(mapper)
        {
        }

        public WkndImplementation(IWkndMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// No filtering happens here; the caller receives the same list object the mapper returns.
        /// </summary>
        public IList<Wknd> HoleEccKunden(ServerParameter serverParameter)
        {
            return Mapper.HoleEccKunden(serverParameter);
        }
    }
}
