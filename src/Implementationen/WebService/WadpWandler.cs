/*
 * Syncs the display components (Prdp) of a Pricat article into the Wadp entries of a web catalog
 * record, but only when the first position is flagged as a display article. For a new manufacturer
 * article, every Prdp becomes a new Wadp. Otherwise the two sides are matched by component EAN.
 * _PruefeParameter must run first, because it fills the fields the later steps read.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class WadpWandler : IWandler
  {
    private Prip _Prip;
    private WsKatalogArtikelstamm _WsKatalogArtikelstamm;
    private IList<Prdp> _DisplayKomonente;
    private Pricat _Artikel;

    public void Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
    {
      _PruefeParameter(artikel, wsKatalogArtikelstamm);
      _ErstelleDisplayKomponenten();
    }

    private void _PruefeParameter(Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
    {
      // Only the first position decides whether display components are handled at all.
      _Prip = artikel.Positionen.First();
      _Artikel = artikel;
      _DisplayKomonente = artikel.DisplayKomponenten;
      _WsKatalogArtikelstamm = wsKatalogArtikelstamm;
      if (_WsKatalogArtikelstamm.Displaykomponenten == null)
      {
        // Makes sure the collection exists, so the later Add and foreach calls work on records
        // without components.
        _WsKatalogArtikelstamm.Displaykomponenten = new ObservableCollection<Wadp>();
      }
    }

    private void _ErstelleDisplayKomponenten()
    {
      if (!_Prip.prip_displayartikel)
      {
        return;
      }

      // A new manufacturer article has nothing to compare against, so every component is simply
      // added.
      if (_WsKatalogArtikelstamm.Herstellerartikel.Status == ElementStatus.New)
      {
        _ErstelleNeueDisplayKomponenten();
        return;
      }

      _AktualisiereDisplayKomponenten();
    }

    private void _ErstelleNeueDisplayKomponenten()
    {
      _DisplayKomonente.ToList().ForEach(_ErstelleNueueDisplayKomponenteAus);
    }

    private void _ErstelleNueueDisplayKomponenteAus(Prdp prdp)
    {
      var displaykomponenten = _WsKatalogArtikelstamm.Displaykomponenten;
      // The keys come from the catalog article and the EAN comes from the Prdp.
      var displaykomponente = new Wadp
      {
        wadp_key_wkat = _WsKatalogArtikelstamm.Katalogartikel.waka_key_wkat,
        wadp_key_waka = _WsKatalogArtikelstamm.Katalogartikel.waka_key_waka,
        wadp_ean_komponente = prdp.prdp_ean_komponente,
        Status = ElementStatus.New
      };
      displaykomponenten.Add(displaykomponente);
    }

    private void _AktualisiereDisplayKomponenten()
    {
      // Deletion runs before addition, so entries added in the second step are not checked against
      // the Prdp list. Example: existing Wadp EANs A and B, Prdp EANs A and C. B is flagged
      // Deleted, C is added as New, and A stays unchanged.
      _LoescheDisplayKomponenten();
      _FuegeDisplayKomponentenHinzu();
    }

    private void _LoescheDisplayKomponenten()
    {
      foreach (var displaykomponente in _WsKatalogArtikelstamm.Displaykomponenten)
      {
        var vorhandenerEintrag =
          _Artikel.DisplayKomponenten.FirstOrDefault(x => x.prdp_ean_komponente == displaykomponente.wadp_ean_komponente);
        if (vorhandenerEintrag == null)
        {
          // The entry is only flagged and stays in the collection, so the add step still sees its
          // EAN.
          displaykomponente.Status = ElementStatus.Deleted;
        }
      }
    }

    private void _FuegeDisplayKomponentenHinzu()
    {
      foreach (var displaykomponente in _Artikel.DisplayKomponenten)
      {
        var vorhandenerEintrag =
          _WsKatalogArtikelstamm.Displaykomponenten.FirstOrDefault(x => x.wadp_ean_komponente == displaykomponente.prdp_ean_komponente);
        if (vorhandenerEintrag == null)
        {
          _ErstelleNueueDisplayKomponenteAus(displaykomponente);
        }
      }
    }
  }
}
