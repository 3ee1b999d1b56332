/*
 * Service for Wart articles that passes each call through to the IWartMapper held by its base
 * class. Only the EAN lookup changes its input: it joins the list into a single filter string.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class WartImplementation : ImplementationenBasis<Wart, IWartMapper>, IWartService
    {
        #region Konstruktoren
        public WartImplementation()
            : base(DatenMapperFabrik.Erzeuge<IWartMapper>())
        {
        }

        public WartImplementation(IWartMapper mapper)
            : base(mapper)
        {
        }

        public WartImplementation(IWartMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
        #endregion

        public IList<Wart> HoleBildnamenListe(ServerParameter parameter,
            IList<Filterkriterium> filterkriterium)
        {
            return Mapper.HoleBildnamenListe(parameter, filterkriterium);
        }

        public void AktualisiereZugriffsdaten(ServerParameter serverParameter, int keyWart)
        {
            Mapper.AktualisiereZugriffsdaten(serverParameter, keyWart);
        }

        /// <summary>
        /// Example: EANs "1" and "2" become "1, 2". An empty sequence gives an empty string, and a
        /// null sequence makes string.Join throw.
        /// </summary>
        public IList<Wart> HoleAlleFuerEans(ServerParameter serverParameter, IEnumerable<string> artikelEans)
        {
            string filter = string.Join(", ", artikelEans);
            return Mapper.HoleAlleFuerEans(serverParameter, filter);
        }
    }
}
