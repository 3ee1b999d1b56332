using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Basis der Services über einem Daten-Mapper: Lesen, Lesen mit Filter und Speichern nach Status.
    /// Ist der Service an einen Datenbankzugang gebunden (<see cref="InitialisiereImplementation"/>),
    /// laufen alle Zugriffe über diesen, also in dessen Transaktion.
    /// </summary>
    public abstract class ImplementationenBasis<T, TMapper>
        where T : class, IAbbildung
        where TMapper : class, IDatenMapper<T>
    {
        protected readonly IDbSessionFactory _SessionFactory;
        private IDbZugriff _DbZugriff;

        protected ImplementationenBasis(TMapper mapper)
            : this(mapper, null)
        {
        }

        protected ImplementationenBasis(TMapper mapper, IDbSessionFactory sessionFactory)
        {
            Mapper = mapper;
            _SessionFactory = sessionFactory;
        }

        protected TMapper Mapper { get; private set; }

        /// <summary>Bindet den Service und seinen Mapper an den Zugang des Aufrufers.</summary>
        public virtual void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _ErstelleBenoetigtenMapper(null);
        }

        public virtual ObservableCollection<T> HoleAlle(ServerParameter serverParameter)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.HoleAlle(serverParameter);
        }

        public virtual ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
        }

        public virtual FehlerObjekt Speichere(ServerParameter serverParameter, T element)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            _TrageSchluesselEinIn(serverParameter, element);
            Mapper.Speichere(serverParameter, element);
            return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        public virtual FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<T> elemente)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            Mapper.SpeichereListe(serverParameter, elemente);
            return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        /// <summary>Vergibt neuen Elementen vor dem Speichern ihren Schlüssel.</summary>
        protected virtual void _TrageSchluesselEinIn(ServerParameter serverParameter, T element)
        {
        }

        /// <summary>Stellt sicher, dass der Mapper über den gebundenen Zugang arbeitet, wenn es einen gibt.</summary>
        protected void _ErstelleBenoetigtenMapper(ServerParameter serverParameter)
        {
            if (_DbZugriff != null)
            {
                Mapper.SetAbfrage(new AbfragenAusfuehrer(_DbZugriff));
            }
        }

        /// <summary>Löscht die Elemente der Liste, deren Status Geloescht ist.</summary>
        protected FehlerObjekt _LoescheAusListe(ServerParameter serverParameter, IList<T> elemente)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            foreach (T element in elemente.Where(e => e.Status == ElementStatus.Geloescht))
            {
                Mapper.Loesche(serverParameter, element);
            }
            return new FehlerObjekt();
        }
    }
}
