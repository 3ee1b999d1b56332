/*
 * Handles BTE catalog articles, whose FEDAS size range is already set on the manufacturer article.
 * It checks through IFrggService that this size range exists. If it does, the article is marked as
 * Bte and the base class writes the range into both fields. If not, an error is logged and the
 * type stays NichtEingetragen. Check results are cached for the lifetime of the instance, so
 * repeated size ranges query the service only once.
 */
using System;
using System.Collections.Generic;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class GroessengangErmittlerBte : GroessengangErmittlerBasis, IGroessengangErmittlerBte
    {
        private readonly IFrggService _FrggService;
        /// <summary>
        /// Cache of size range to existence result; both true and false results are kept.
        /// </summary>
        private readonly Dictionary<string, bool> _DictGepruefteGgs = new Dictionary<string, bool>();

        public GroessengangErmittlerBte() : this(new FrggImplementation())
        {
        }
        
        public GroessengangErmittlerBte(IFrggService frggService)
        {
            _FrggService = frggService;
        }
        
        public override void ErmittleFuer(ServerParameter serverparameter, WsKatalogArtikelstamm wsKatalogArtikelstamm, IList<string> artikelgroessen)
        {
            _PruefeParameter(serverparameter);
            _WsKatalog = wsKatalogArtikelstamm;
            // Reset first, so an article whose size range is missing ends up NichtEingetragen.
            _WsKatalog.GgErmittlerTyp = GgErmittlerTyp.NichtEingetragen;
            // The range comes from wart_gg_fedas itself, so only wart_gg may actually change when
            // it is written back.
            _Groessengang = wsKatalogArtikelstamm.Herstellerartikel.wart_gg_fedas;
            
            if (!_GibtEsDenGg(_Groessengang))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, string.Format("Der Größengang {0} für den BTE-Katalog-Artikel KeyWart = {1} ist nicht vorhanden.", _Groessengang, _WsKatalog.Herstellerartikel.wart_key_wart), _ServerParameter.UserId, "GroessengangErmittlerBte", null);
                return;
            }

            _WsKatalog.GgErmittlerTyp = GgErmittlerTyp.Bte;
            _TrageGroessengangEin();
        }

        private bool _GibtEsDenGg(string groessengang)
        {
            try
            {
                // A null size range makes the dictionary throw; the catch below logs it and
                // reports false.
                if (_DictGepruefteGgs.ContainsKey(groessengang))
                {
                    return _DictGepruefteGgs[groessengang];
                }
                
                bool ok = _FrggService.GibtEsDenGroessengang(_ServerParameter, groessengang);
                
                // Only successful lookups are cached, so a lookup that threw is tried again on the
                // next call.
                _DictGepruefteGgs[groessengang] = ok;
                return ok;
            }
            catch (Exception ex)
            {
                // Logged under "IPOS"; the size range is then treated as missing.
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
            }
            
            return false;
        }
    }
}
