/*
 * Groups a catalogue's head record with its three child lists. The constructor starts every list
 * empty, so items can be added right away. Kopf stays null until it is set.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Preiskatalog (PRICAT): Kopf, Positionen (Artikelgrößen), Details und Displaykomponenten.
    /// </summary>
    public class Pricat
    {
        public Pricat()
        {
            Positionen = new List<Prip>();
            Details = new List<Prim>();
            DisplayKomponenten = new List<Prdp>();
        }

        public Prik Kopf { get; set; }
        public IList<Prip> Positionen { get; set; }
        public IList<Prim> Details { get; set; }
        public IList<Prdp> DisplayKomponenten { get; set; }
    }
}
