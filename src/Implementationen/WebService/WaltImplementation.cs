/*
 * Service for Walt rows with no members of its own. The default constructor creates a WaltMapper
 * directly instead of going through the mapper factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class WaltImplementation : ImplementationenBasis<Walt, IWaltMapper>, IWaltService
    {
        #region Konstruktoren
        public WaltImplementation()
            : base(new WaltMapper())
        {
        }

        public WaltImplementation(IWaltMapper mapper)
            : base(mapper)
        {
        }

        public WaltImplementation(IWaltMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
        #endregion
    }
}
