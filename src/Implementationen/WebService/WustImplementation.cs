/*
 * Data service for Wust records that relies entirely on ImplementationenBasis. The parameterless
 * constructor uses a new WustMapper, and the others accept a mapper and an optional session
 * factory.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Exporte.DocumentExporters.ExcelExport;
using ElvoNex.Implementationen.Exporte.DocumentExporters.PdfExport;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class WustImplementation : ImplementationenBasis<Wust, IWustMapper>, IWustService
  {

    #region Konstruktoren

    public WustImplementation()
      : base(new WustMapper())
    {
    }

    public WustImplementation(IWustMapper mapper)
      : base(mapper)
    {
    }

    public WustImplementation(IWustMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
    }
    #endregion
  }
}
