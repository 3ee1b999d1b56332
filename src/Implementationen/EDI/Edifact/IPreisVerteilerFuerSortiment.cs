using System.Collections.Generic;

namespace Implementationen.EDI.Edifact
{
    public interface IPreisVerteilerFuerSortiment<T>
    {
        /// <summary>
        /// Verteilt den Gesamtpreis eines Sortiments auf seine Positionen und gibt den Einzelpreis je
        /// Positionsschlüssel zurück.
        /// </summary>
        IDictionary<int, decimal> BerechneEinzelPreise(decimal gesamtpreis, int gesamtmenge, IList<T> positionen);
    }
}
