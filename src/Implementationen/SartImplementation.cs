using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Empfängt Daten von GUI und Adhoc.
    /// Agiert geschäftslogisch auf den empfangenen Daten.
    /// Delegiert das Lesen und Speichern der Daten an den SartMapper
    /// </summary>
    public class SartImplementation : ImplementationenBasis<Sart, ISartMapper>, ISartService
    {
        public SartImplementation() : base(new SartMapper()) {}

        public SartImplementation(ISartMapper mapper) : base(mapper) {}

        public SartImplementation(ISartMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) {}

        public void AktualisiereArtikelSchluessel(ServerParameter parameter)
        {
            // The key refresh goes entirely to the mapper; nothing else is done here.
            Mapper.AktualisiereArtikelSchluessel(parameter);
        }
    }
}
