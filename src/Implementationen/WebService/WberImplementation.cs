/*
 * Data service for Wber records built on ImplementationenBasis. It adds one operation that loads a
 * catalog's customer permissions through the mapper, marks them New and saves them as a list. The
 * parameterless constructor uses a new WberMapper.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Exporte.DocumentExporters.ExcelExport;
using ElvoNex.Implementationen.Exporte.DocumentExporters.PdfExport;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class WberImplementation : ImplementationenBasis<Wber, IWberMapper>, IWberService
  {

    #region Konstruktoren

    public WberImplementation()
      : base(new WberMapper())
    {
    }
    public WberImplementation(IWberMapper mapper)
      : base(mapper)
    {
    }

    public WberImplementation(IWberMapper mapper, IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
    }
    #endregion

    #region Implementation IWberService

    /// <summary>
    /// Aktualisiere die Kundenberechtigungen für den Webkatalog
    /// </summary>
    /// <param name="parameter">Serverparameter</param>
    /// <param name="katalog">Der Katalog für der aktualisiert wird</param>
    /// <returns></returns>
    public FehlerObjekt AktualisiereBerechtigungen(ServerParameter parameter, Prik katalog)
    {
      var fehler = new FehlerObjekt();
      // The mapper decides which customers hold permissions for the given catalog.
      var kundenBerechtigungen = Mapper.HoleKundenMitBerechtigung(parameter, katalog);
      // With no permissions, nothing is saved and the empty FehlerObjekt created above is
      // returned.
      if (kundenBerechtigungen.Any())
      {
        // Every loaded entry is set to New before saving, so SpeichereListe receives them all as
        // new elements.
        _SetzeStaus(kundenBerechtigungen);
        // The save result replaces the initial FehlerObjekt.
        fehler = SpeichereListe(parameter, kundenBerechtigungen);
      }
      return fehler;
    }

    #endregion

    #region Private Methoden

    private void _SetzeStaus(IEnumerable<Wber> kundenBerechtigungen)
    {
      foreach (var berechtigung in kundenBerechtigungen)
      {
        berechtigung.Status = ElementStatus.New;
      }

    }
    #endregion

  }
}
