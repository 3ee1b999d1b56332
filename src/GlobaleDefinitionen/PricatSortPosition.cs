using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Sortiment eines Preiskatalogs mit seinen Positionen.
    /// </summary>
    public class PricatSortPosition
    {
        public Prss Sortiment { get; set; }
        public IList<Prsp> Positionen { get; set; }

        /// <summary>Die Summe der Mengen der Positionen.</summary>
        public short Gesamtmenge
        {
            get { return (short)Positionen.Sum(position => position.prsp_menge); }
        }
    }
}
