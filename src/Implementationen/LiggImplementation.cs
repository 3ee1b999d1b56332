/*
 * Ligg service with no members of its own; all behaviour comes from ImplementationenBasis, using a
 * new LiggMapper unless a mapper and optional session factory are passed in.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class LiggImplementation : ImplementationenBasis<Ligg, ILiggMapper>, ILiggService
    {
        public LiggImplementation()
            : base(new LiggMapper()) { }

        public LiggImplementation(ILiggMapper mapper)
            : base(mapper) { }

        public LiggImplementation(ILiggMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }
    }
}
