/*
 * Binds ImplementationenBasis to Wkli records and IWkliMapper without adding operations. Callers
 * choose the default mapper or inject a mapper and session factory.
 */
namespace Implementationen
{
    using ElvoNex.Datenzugriff;

    using global::GlobaleDefinitionen;

    public class WkliImplementation : ImplementationenBasis<Wkli, IWkliMapper>, IWkliService
    {
        #region Constructors and Destructors

        public WkliImplementation()
            : base(new WkliMapper())
        {
        }

        public WkliImplementation(IWkliMapper mapper)
            : base(mapper)
        {
        }

        public WkliImplementation(IWkliMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion
    }
}
