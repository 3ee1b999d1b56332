/*
 * Prop service on ImplementationenBasis that adds two catalog-scoped queries, each handed straight
 * to the mapper with the server parameter and the Prok key.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class PropImplementation : ImplementationenBasis<Prop, IPropMapper>, IPropService
    {
        public PropImplementation()
            : base(new PropMapper()) { }

        public PropImplementation(IPropMapper mapper)
            : base(mapper) { }

        public PropImplementation(IPropMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }

        /// <summary>
        /// Loads the Prop rows for the catalog whose key is keyProk; no filtering or caching
        /// happens at this level.
        /// </summary>
        public IList<Prop> LadeArtikelFuerKatalog(ServerParameter parameter, int keyProk)
        {
            return Mapper.LadeArtikelFuerKatalog(parameter, keyProk);
        }

        public int HoleMaxPropKeyFuerKatalog(ServerParameter serverParameter, int keyProk)
        {
            return Mapper.HoleMaxPropKeyFuerKatalog(serverParameter, keyProk);
        }
    }
}
