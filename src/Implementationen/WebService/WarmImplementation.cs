/*
 * Data service for Warm records built on ImplementationenBasis. Speichere is overridden so that a
 * Warm whose eight text fields are all null or empty is not passed to the base save. The
 * parameterless constructor uses a new WarmMapper.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Exporte.DocumentExporters.ExcelExport;
using ElvoNex.Implementationen.Exporte.DocumentExporters.PdfExport;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  /// <summary>
  /// Implementation für Warendetails (Bekleidung)
  /// </summary>
  public class WarmImplementation :
    ImplementationenBasis<Warm, IWarmMapper>, IWarmService
  {
    #region Konstruktoren

    public WarmImplementation()
      : base(new WarmMapper())
    {
    }

    public WarmImplementation(IWarmMapper mapper)
      : base(mapper)
    {
    }

    public WarmImplementation(IWarmMapper mapper,
      IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
    }

    #endregion

    #region implementation of IWarmService

    /// <summary>
    /// When the details are empty, a fresh FehlerObjekt is returned without calling the base save.
    /// </summary>
    public override FehlerObjekt Speichere(ServerParameter parameter, Warm element)
    {
      if (_SindDieDateilsLeer(element))
      {
        return new FehlerObjekt();
      }
      return base.Speichere(parameter, element);
    }

    /// <summary>
    /// True only if every one of the eight fields is null or empty. A single filled field, such as
    /// warm_memo, is enough to save.
    /// </summary>
    private bool _SindDieDateilsLeer(Warm element)
    {
      return string.IsNullOrEmpty(element.warm_absatz)
             && string.IsNullOrEmpty(element.warm_branche)
             && string.IsNullOrEmpty(element.warm_erlebnis)
             && string.IsNullOrEmpty(element.warm_form)
             && string.IsNullOrEmpty(element.warm_futter)
             && string.IsNullOrEmpty(element.warm_lagerplatz)
             && string.IsNullOrEmpty(element.warm_memo)
             && string.IsNullOrEmpty(element.warm_sohle);
    }

    #endregion

  }
}
