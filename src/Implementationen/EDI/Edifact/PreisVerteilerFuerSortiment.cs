using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen.EDI.Edifact
{
    /// <summary>
    /// Verteilt den Preis eines Sortiments (Gebindes) gleichmäßig auf jedes Stück seiner Positionen.
    /// </summary>
    public class PreisVerteilerFuerSortiment<T> : IPreisVerteilerFuerSortiment<T> where T : Prsp
    {
        /// <summary>
        /// Jede Position bekommt den Stückpreis Gesamtpreis / Gesamtmenge, kaufmännisch auf Cent
        /// gerundet. Beispiel: 100,00 für 6 Stück gibt 16,67 je Position.
        /// </summary>
        public IDictionary<int, decimal> BerechneEinzelPreise(decimal gesamtpreis, int gesamtmenge, IList<T> positionen)
        {
            var einzelPreise = new Dictionary<int, decimal>();
            decimal stueckpreis = Math.Round(gesamtpreis / gesamtmenge, 2, MidpointRounding.AwayFromZero);

            foreach (T position in positionen)
            {
                einzelPreise[position.prsp_key_prsp] = stueckpreis;
            }

            return einzelPreise;
        }
    }
}
