using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Sortimente eines Preiskatalogs: Sortimentkopf und je Sortiment seine Positionen.
    /// </summary>
    public class PricatSort
    {
        public Prsk Kopf { get; set; }
        public IList<PricatSortPosition> Positionen { get; set; }
    }
}
