/*
 * Collects EANs marked for deletion, then flags the prices and sizes of one WsKatalogArtikelstamm
 * whose cleaned EAN matches one of them. FuegeEanDerListeHinzu fills the list, which persists
 * across calls and is not cleared by SetzeLoeschkennzeichen. SetzeLoeschkennzeichen then rewrites
 * the SollGeloeschtWerden flag of every price and size that has a non-empty cleaned EAN.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Erlaubt EANs aus einer Liste zum Löschen für die zugehörigen Preise und Größen in der
    /// WsKatalogArtikelstamm-Klasse vorzumerken. Wird clientseitig zum Synchronisieren des
    /// WebService-Katalogs verwendet, da logischerweise EANs auch gelöscht werden können.
    /// </summary>
    public class LoeschkennzeichenSetzerPreiseUndGroessen : ILoeschkennzeichenSetzerPreiseUndGroessen
    {
        #region Felder

        private List<LoeschEan> _ZuLoeschendeEan;
        private WsKatalogArtikelstamm _WsKatalogArtikelstamm;

        #endregion

        #region API für ILoeschkennzeichenSetzerPreiseUndGroessen

        public void FuegeEanDerListeHinzu(string ean, bool auchGroesse)
        {
            // Null or empty EANs are dropped; duplicates are kept, which changes nothing because
            // matching uses Any.
            if(string.IsNullOrEmpty(ean)) return;

            if (_IstKeineLoeschlisteVorhanden())
            {
                _ZuLoeschendeEan = new List<LoeschEan>();
            }
            _ZuLoeschendeEan.Add(new LoeschEan()
            {
                Ean = ean,
                AuchGroesse = auchGroesse
            }
            );
        }

        public void SetzeLoeschkennzeichen(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            _PruefeParameter(wsKatalogArtikelstamm);

            // With no listed EAN nothing is touched and existing flags stay as they are; the null
            // check above still runs first.
            if (_IstKeineLoeschlisteVorhanden()) return;
            _SetzeLoeschkennzeichenFuerZuLoeschendePreisen();
            _SetzeLoeschkennzeichenFuerZuLoeschendeGroessen();
        }

        private void _PruefeParameter(WsKatalogArtikelstamm wsKatalogArtikelstamm)
        {
            if (wsKatalogArtikelstamm == null)
            {
                throw new System.ArgumentNullException("wsKatalogArtikelstamm");
            }
            _WsKatalogArtikelstamm = wsKatalogArtikelstamm;
        }
        #endregion

        private bool _IstKeineLoeschlisteVorhanden()
        {
            return _ZuLoeschendeEan == null || _ZuLoeschendeEan.Count == 0;
        }

        private void _SetzeLoeschkennzeichenFuerZuLoeschendePreisen()
        {
            foreach (var preis in _WsKatalogArtikelstamm.Preise.Where(preis => string.IsNullOrEmpty(preis.wkpr_ean_bereinigt) == false))
            {
                // Flags are set to true or false, so an earlier true is overwritten when no listed
                // EAN matches. Entries with an empty cleaned EAN are skipped and keep their flag.
                // Each listed EAN passes through EntferneFuehrendeNullen before the comparison.
                preis.SollGeloeschtWerden = _ZuLoeschendeEan.Any(x => x.Ean.EntferneFuehrendeNullen() == preis.wkpr_ean_bereinigt);
            }
        }

        private void _SetzeLoeschkennzeichenFuerZuLoeschendeGroessen()
        {
            foreach (var groesse in _WsKatalogArtikelstamm.Groessen.Where(groesse => string.IsNullOrEmpty(groesse.wagr_ean_bereinigt) == false))
            {
                // Sizes match only entries added with auchGroesse true, so an EAN added with false
                // can flag a price while setting the matching size to false.
                groesse.SollGeloeschtWerden = _ZuLoeschendeEan.Any(x => x.Ean.EntferneFuehrendeNullen() == groesse.wagr_ean_bereinigt && x.AuchGroesse);
            }
        }

        private struct LoeschEan
        {
            public string Ean;
            public bool AuchGroesse;
        }
    }
    
}
