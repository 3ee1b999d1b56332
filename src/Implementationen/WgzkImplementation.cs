/*
 * Binds ImplementationenBasis to Wgzk records and IWgzkMapper without adding operations. Callers
 * choose the default mapper or inject a mapper and session factory.
 */
namespace Implementationen
{
    using ElvoNex.Datenzugriff;

    using global::GlobaleDefinitionen;

    public class WgzkImplementation : ImplementationenBasis<Wgzk, IWgzkMapper>, IWgzkService
    {
        #region Constructors and Destructors

        public WgzkImplementation()
            : base(new WgzkMapper())
        {
        }

        public WgzkImplementation(IWgzkMapper mapper)
            : base(mapper)
        {
        }

        public WgzkImplementation(IWgzkMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion
    }
}
