/*
 * Prdp service with no members of its own; it inherits all behaviour from ImplementationenBasis,
 * with a new PrdpMapper by default or an injected mapper and optional session factory.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Implementationen.WebService.Implementationen.WsArtikelstamm
{
    public class PrdpImplementation : global::Implementationen.ImplementationenBasis<global::GlobaleDefinitionen.Prdp, IPrdpMapper>, global::GlobaleDefinitionen.IPrdpService
    {
        public PrdpImplementation()
            : base(new PrdpMapper())
        {
        }

        public PrdpImplementation(IPrdpMapper mapper)
            : base(mapper) { }

        public PrdpImplementation(IPrdpMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }
    }
}
