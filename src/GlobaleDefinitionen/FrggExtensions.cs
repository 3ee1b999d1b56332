using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Suche in den Größen eines Größengangs.
    /// </summary>
    public static class FrggExtensions
    {
        /// <summary>
        /// Gibt die Größe zurück, deren Druckgröße genau der gelieferten Größe entspricht, oder null.
        /// </summary>
        public static Frgg ErmittleGroesse(this IList<Frgg> groessen, string groesse)
        {
            return groessen.FirstOrDefault(frgg => frgg.frgg_druckgroesse == groesse);
        }
    }
}
