using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Sortiment eines Preiskatalogs mit seinen Positionen.
    /// </summary>
    public class PricatSortPosition
    {
        public Prss Sortiment { get; set; }
        public IList<Prsp> Positionen { get; set; }
    }
}
