/*
 * Answers whether a size run exists by querying frgg through the inherited filtered read; the
 * constructors pick the mapper and the optional session factory handed to the base.
 */
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Liest die Größengänge (frgg) über den FrggMapper.
    /// </summary>
    public class FrggImplementation : ImplementationenBasis<Frgg, IFrggMapper>, IFrggService
    {
        public FrggImplementation() : base(new FrggMapper()) {}

        public FrggImplementation(IFrggMapper mapper) : base(mapper) {}

        public FrggImplementation(IFrggMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) {}

        public bool GibtEsDenGroessengang(ServerParameter parameter, string groessengang)
        {
            // A single equality criterion on frgg_gg; the result is true as soon as at least one
            // matching row comes back.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Standard, Operator.Gleich, "frgg_gg", groessengang)).Any();
        }
    }
}
