/*
 * Updates the size range of a catalog article: sizes are read from the article, normalised by the
 * size converter, and handed to a size range finder chosen by the catalog's origin. Finders are
 * created by the factory on first use and cached per type for the lifetime of this object. Any
 * exception is logged under IPOS and swallowed, so callers get no signal of failure.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class GroessengangAktualisierer : IGroessengangAktualisierer
    {
        private readonly IFabrik _GroessengangErmittlerFabrik;
        private readonly IGroesseWandler _GroesseWandler;
       
        /// <summary>
        /// Cache of finders by type; whatever the factory returns is stored, a null result
        /// included, so the factory is not asked again for that type and _Aktualisiere simply skips
        /// it.
        /// </summary>
        private readonly Dictionary<GroessengangErmittlerTyp, IGroessengangErmittlerBasis> _DictErmittler = new Dictionary<GroessengangErmittlerTyp, IGroessengangErmittlerBasis>();

        public GroessengangAktualisierer()
            : this(new GroessengangErmittlerFabrik(), new GroesseWandler())
        {}

        public GroessengangAktualisierer(IFabrik groessengangErmittlerFabrik, IGroesseWandler groesseWandler)
        {
            _GroessengangErmittlerFabrik = groessengangErmittlerFabrik;
            _GroesseWandler = groesseWandler;
        }

        public void Aktualisiere(ServerParameter parameter, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            try
            {
                _Aktualisiere(parameter, wsKatalogArtikelstamm);
            }
            catch (System.Exception e)
            {
                LogSchreiber.SchreibeException(e, parameter.UserId, LogKomponente.IPOS);
            }
        }

        private void _Aktualisiere(ServerParameter serverParameter, WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            GroessengangErmittlerTyp typ;

            // Internal catalogs use the NachrichtIst finder, every other origin uses
            // NachrichtAlle.
            if (wsKatalogArtikelstamm.KatalogHerkunft == (int) EdifactNachrichtenHerkunft.Intern)
            {
                typ = GroessengangErmittlerTyp.NachrichtIst;
            }
            else
            {
                typ = GroessengangErmittlerTyp.NachrichtAlle;
            }

            var liste = _ErmittleGroessen(wsKatalogArtikelstamm);

            var ermittler = _HoleErmittler(typ);

            if (ermittler != null)
            {
                ermittler.ErmittleFuer(serverParameter, wsKatalogArtikelstamm, liste);
            }
           
        }

        private IGroessengangErmittlerBasis _HoleErmittler(GroessengangErmittlerTyp typ)
        {
            if (!_DictErmittler.ContainsKey(typ))
            {
                _FuegeErmittlerDemDictionaryHinzu(typ);
            }

            return _DictErmittler[typ];
        }

        private void _FuegeErmittlerDemDictionaryHinzu(GroessengangErmittlerTyp typ)
        {
            var neuerErmittler = _GroessengangErmittlerFabrik.Erzeuge<IGroessengangErmittlerBasis>(typ);

            _DictErmittler[typ] = neuerErmittler;
        }

        private IList<string> _ErmittleGroessen(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            // Prefers the FEDAS size when set and falls back to the plain size; each value then
            // goes through Ersetze, keeping the order of Groessen.
            var ergebnis = wsKatalogArtikelstamm.Groessen.Select(wagr => _GroesseWandler.Ersetze(wagr.wagr_groesse_fedas ?? wagr.wagr_groesse)).ToList();

            return ergebnis;
        }
    }
}
