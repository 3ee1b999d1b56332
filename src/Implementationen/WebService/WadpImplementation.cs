/*
 * Wadp service with no members of its own; everything comes from ImplementationenBasis, using a
 * new WadpMapper unless a mapper and optional session factory are passed in.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class WadpImplementation : global::Implementationen.ImplementationenBasis<Wadp, IWadpMapper>, IWadpService
    {
        public WadpImplementation()
            : base(new WadpMapper()) { }

        public WadpImplementation(IWadpMapper mapper)
            : base(mapper) { }

        public WadpImplementation(IWadpMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }
    }
}
