using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Sortiment des Webkatalogs mit seinen Positionen.
    /// </summary>
    public class WsSortiment
    {
        public Wksk Sortiment { get; set; }
        public IList<Wksp> Positionen { get; set; }
    }
}
