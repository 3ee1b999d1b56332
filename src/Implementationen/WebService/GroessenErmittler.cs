/*
 * Fills in missing position references of a catalogue article's sizes. When at least one size
 * lacks a wagr_pos_ref, it loads the Frgg rows whose frgg_gg equals the article's wart_gg_fedas.
 * It then passes them to an IPosRefErmittler that the factory picks from the article's
 * GgErmittlerTyp, which GroessengangErmittler sets after a successful search.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class GroessenErmittler : IGroessenErmittler
    {
        private readonly IFabrik _PosRefErmittlerFabrik;

        private readonly IFrggService _FrggService;

        public GroessenErmittler() : this(new PosRefErmittlerFabrik(), new FrggImplementation()) { }

        public GroessenErmittler(IFabrik posRefErmittlerFabrik, IFrggService frggService)
        {
            _PosRefErmittlerFabrik = posRefErmittlerFabrik;
            _FrggService = frggService;
        }

        public void ErmittleFuer(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            // Returns without loading anything when every size has a non-zero reference, or when
            // there are no sizes at all.
            if (!wsKatalogArtikelstamm.Groessen.Any(x => !x.wagr_pos_ref.HasValue || x.wagr_pos_ref == 0))
                return;
            // With the default factory, an unmapped type ends in an exception, and UNBEKANNT
            // yields an ermittler that throws once it is used.
            var posRefErmittler = _PosRefErmittlerFabrik.Erzeuge<IPosRefErmittler>(wsKatalogArtikelstamm.GgErmittlerTyp);

            var groessen = _ErmittleGroessen(parameter, wsKatalogArtikelstamm.Herstellerartikel.wart_gg_fedas);
            posRefErmittler.TragePosRefFuerGroessenEin(wsKatalogArtikelstamm, groessen);
        }

        private IList<Frgg> _ErmittleGroessen(ServerParameter parameter, string gg)
        {
            var filters = _ErstelleFilter(gg);
            return _FrggService.HoleAlleFuerFilter(parameter, filters);
        }

        private IList<Filterkriterium> _ErstelleFilter(string gg)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.StartDemBegriffBelegtesFeld,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "frgg_gg",
                    Wert = gg
                }
            };
        }
    }
}
