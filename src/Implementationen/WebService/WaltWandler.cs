/*
 * Validates the inputs, then copies description, colour name, country of origin and material from
 * the first Pricat position into the manufacturer data of the catalogue record. It throws when
 * there are no positions or the catalogue record or its manufacturer data is missing.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class WaltWandler : IWandler
    {
        public void Wandle(ServerParameter parameter, global::GlobaleDefinitionen.Pricat artikel,
            global::GlobaleDefinitionen.WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            if (artikel == null
                || artikel.Positionen == null
                || artikel.Positionen.Count == 0)
            {
                throw new ArgumentException("artikel");
            }

            if (wsKatalogArtikelstamm == null)
            {
                throw new ArgumentNullException("wsKatalogArtikelstamm");
            }

            if (wsKatalogArtikelstamm.Herstellerangaben == null)
            {
                throw new ArgumentNullException("wsKatalogArtikelstamm.Herstellerangaben");
            }

            var prip = artikel.Positionen.First();
            var walt = wsKatalogArtikelstamm.Herstellerangaben;
            // An existing row is overwritten only when the first position's manufacturer GLN
            // equals the supplier GLN. A row with status Neu is always filled.
            if (prip.prip_gln_hersteller != wsKatalogArtikelstamm.LieferantenGln
                && walt.Status != ElementStatus.Neu)
            {
                return;
            }

            walt.walt_bez = prip.prip_beschreibung;
            walt.walt_farbe_bez = prip.prip_lief_farbe_bez;
            walt.walt_land = prip.prip_ursprungsland;
            walt.walt_material_bez = prip.prip_lief_material;
        }
    }
}
