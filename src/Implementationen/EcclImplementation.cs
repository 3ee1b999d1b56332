using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Liest die Ids der Lieferanten (Eccl).
    /// </summary>
    public class EcclImplementation : ImplementationenBasis<Eccl, IEcclMapper>, IEcclService
    {
        public EcclImplementation()
            : base(new EcclMapper()) { }

        public EcclImplementation(IEcclMapper mapper)
            : base(mapper) { }
    }
}
