/*
 * Copies the eight detail text fields from the first Prim entry of a Pricat article onto the Warm
 * details of a web catalog article record. If the record has no Warm yet, a new one is created
 * from the manufacturer article key and attached to it. Wandle first runs the check, which also
 * fills the fields _Details and _Warm, and only then runs the copy that reads them. If the article
 * has no details, or no Warm can be found or created, nothing is changed.
 */
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.Implementationen.WsArtikelstamm
{
  public class WarmWandler : IWandler
  {
    #region Private Felder

    /// <summary>
    /// Source and target of the copy. Both are set anew by _PruefeParameter on each Wandle call.
    /// </summary>
    private Prim _Details;
    private Warm _Warm;

    #endregion

    #region Interface IWandler

    public void Wandle(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
    {
      if (!_PruefeParameter(parameter, artikel, wsKatalogArtikelstamm))
      {
        return;
      }
      _UebernehmeDetails();
    }
    #endregion

    #region Private Methoden
    /// <summary>
    /// Returns true only when both a source Prim and a target Warm are available.
    /// </summary>
    private bool _PruefeParameter(ServerParameter parameter, Pricat artikel, WsKatalogArtikelstamm wsKatalogArtikelstamm)
    {
      if (artikel == null || artikel.Details == null || !artikel.Details.Any())
      {
        return false;
      }
      // The Any check above rules out an empty list, but FirstOrDefault still yields null when the
      // first element itself is null. That case is caught below.
      _Details = artikel.Details.FirstOrDefault();
      if (_Details == null)
      {
        return false;
      }
      _Warm = wsKatalogArtikelstamm.Details;
      if (_Warm == null)
      {
        // Sets _Warm only when the catalog record and its Herstellerartikel exist, so _Warm can
        // still be null after this call.
        _ErzeugeLeereDetails(wsKatalogArtikelstamm);
      }
      // Returns false when no Warm could be created, so Wandle skips the copy rather than writing
      // into null.
      return _Warm != null;
    }

    private void _ErzeugeLeereDetails(WsKatalogArtikelstamm wsKatalogArtikelstamm)
    {
      if (wsKatalogArtikelstamm == null || wsKatalogArtikelstamm.Herstellerartikel == null)
      {
        return;
      }
      // A new Warm takes its key from the manufacturer article and is marked New.
      _Warm = new Warm()
      {
        warm_key_wart = wsKatalogArtikelstamm.Herstellerartikel.wart_key_wart,
        Status = ElementStatus.New
      };
      // Attaches the new Warm to the catalog record, so the caller's record carries the copied
      // values.
      wsKatalogArtikelstamm.Details = _Warm;
    }

    /// <summary>
    /// Overwrites every target field unconditionally, so null or empty source values also replace
    /// existing ones.
    /// </summary>
    private void _UebernehmeDetails()
    {
      _Warm.warm_absatz = _Details.prim_absatz;
      _Warm.warm_branche = _Details.prim_branche;
      _Warm.warm_erlebnis = _Details.prim_erlebnis;
      _Warm.warm_form = _Details.prim_form;
      _Warm.warm_futter = _Details.prim_futter;
      _Warm.warm_lagerplatz = _Details.prim_lagerplatz;
      _Warm.warm_memo = _Details.prim_memo;
      _Warm.warm_sohle = _Details.prim_sohle;
    }
    #endregion

  }
}
