/*
 * Data service for Waob records that relies entirely on ImplementationenBasis. The parameterless
 * constructor obtains its mapper from DatenMapperFabrik rather than creating a concrete class. The
 * other constructors accept a mapper and, optionally, a session factory.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.EDI;
using ElvoNex.Implementationen.Exporte.DocumentExporters.ExcelExport;
using ElvoNex.Implementationen.Exporte.DocumentExporters.PdfExport;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  /// <summary>
  /// Implementation für WsKatalogBildvorlagen
  /// </summary>
  public class WaobImplementation : ImplementationenBasis<Waob, IWaobMapper>, IWaobService
  {

    #region Konstruktoren

    public WaobImplementation()
      : base(DatenMapperFabrik.Erzeuge<IWaobMapper>())
    {
    }

    public WaobImplementation(IWaobMapper mapper)
      : base(mapper)
    {
    }

    public WaobImplementation(IWaobMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
    }
    #endregion

  }
}
