/*
 * Prok service built only on ImplementationenBasis; the parameterless constructor creates a
 * ProkMapper, while the others let callers supply the mapper and optionally a session factory.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ProkImplementation : ImplementationenBasis<Prok, IProkMapper>, IProkService
    {
        public ProkImplementation()
            : base(new ProkMapper()) { }

        public ProkImplementation(IProkMapper mapper)
            : base(mapper) { }

        public ProkImplementation(IProkMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }
    }
}
