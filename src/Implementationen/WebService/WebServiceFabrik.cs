/*
 * Creates the objects the web-service layer needs, selected by the requested type and, for two
 * interfaces, by a key. Parameterless Erzeuge<T> serves the article services through
 * WebServiceFactory and builds the Sarz services directly. Erzeuge<T>(object) maps a Tasks value
 * to its task executor and a format name to its Edifact converter. Every lookup compares types
 * exactly. Because of the `as T` casts, the result is null whenever the created object is not
 * assignable to T.
 */
using ElvoNex.GlobaleDefinitionen.Edi.Interfaces;
using GlobaleDefinitionen.WebService;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Implementationen.Exporte;
using ElvoNex.Implementationen.WebService.PricatImport.DCC;
using ElvoNex.Implementationen.WebService.PricatImport.ECC;
using ElvoNex.Implementationen.WebService.PricatImport.FUN;
using ElvoNex.Implementationen.WebService.PricatImport.VED;
using ElvoNex.Implementationen.WebService.PricatSortImport.DCC;
using ElvoNex.Implementationen.WebService.PricatSortImport.ECC;
using GlobaleDefinitionen;
using Implementationen.EDI;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class WebServiceFabrik : IFabrik
  {
    #region IFabrik Members

    /// <summary>
    /// Returns a new EdiImportierer on every call.
    /// </summary>
    public IEdiImportierer Erzeuge()
    {
      return new EdiImportierer();
    }

    public T Erzeuge<T>() where T : class
    {
      if (typeof (T) == typeof (IArtikelService))
      {
        // Each call builds a new WebServiceFactory to obtain the service.
        return new WebServiceFactory().CreateService<IArtikelService>() as T;
      }

      if (typeof (T) == typeof (IWebArtikelProxy))
      {
        return new WebServiceFactory().CreateService<IWebArtikelProxy>() as T;
      }

      if (typeof (T) == typeof (ISarzService))
      {
        return new SarzImplementation() as T;
      }

      if (typeof (T) == typeof (ISarzZuordnungsService))
      {
        return new SarzZuordnungsImplementation() as T;
      }

      // Any other T falls back to an EdifactTaskAusfuehrer. Because of `as`, the result is null
      // unless that class can be cast to T, as it can to ITaskAusfuehrer.
      return new EdifactTaskAusfuehrer() as T;
    }

    /// <summary>
    /// The parameter is interpreted per requested type: as a Tasks value for ITaskAusfuehrer and as
    /// a format name for IEdifactWandler.
    /// </summary>
    public T Erzeuge<T>(object parameter) where T : class
    {
      if (typeof (T) == typeof (ITaskAusfuehrer))
      {
        return _ErmittleTaskAusfuehrer<T>(parameter);
      }

      if (typeof (T) == typeof (IEdifactWandler))
      {
        return _ErmittleWandler<T>(parameter);
      }

      // Every other requested type yields null.
      return default(T);
    }

    #endregion IFabrik Members

    #region Private Members

    private T _ErmittleTaskAusfuehrer<T>(object parameter) where T : class
    {
      T zuErzeugendesObjekt = default(T);

      // A parameter that is not a Tasks value, null included, becomes UnbekannterTask. That value
      // and any Tasks value not listed below match no case, so the method returns null.
      Tasks task = parameter is Tasks ? (Tasks)parameter : Tasks.UnbekannterTask;
      switch (task)
      {
        case Tasks.EdiffactImport:
          zuErzeugendesObjekt = new EdifactTaskAusfuehrer() as T;
          break;

        case Tasks.WsArtikeldatenImport:
          zuErzeugendesObjekt = new WsArtikelstammTaskAusfuehrer() as T;
          break;

        case Tasks.PricatArtikelImportieren:
          zuErzeugendesObjekt = new PricatDownloadTaskAusfuehrer() as T;
          break;

        case Tasks.ZastAktualisierenEdiKatalog:
          zuErzeugendesObjekt = new ZastAktualisierenTaskAusfueher() as T;
          break;

        case Tasks.EkSetImport:
          zuErzeugendesObjekt = new EkSetImportTaskAusfuehrer() as T;
          break;

        case Tasks.BildDownload:
          zuErzeugendesObjekt = new BildDownloadTaskAusfueher() as T;
          break;

        case Tasks.SchaufensterImport:
          zuErzeugendesObjekt = new SchaufensterImportTaskAusfuehrer() as T;
          break;

        case Tasks.SchaufensterExport:
          zuErzeugendesObjekt = new SchaufensterExportTaskAusfuehrer() as T;
          break;

        case Tasks.Waka01:
          zuErzeugendesObjekt = new SchaufensterAbrufTaskAusfuehrer() as T;
          break;

        case Tasks.Exportieren:
          zuErzeugendesObjekt = new ExportTaskAusfuehrer() as T;
          break;

        case Tasks.WsDatenEntfernen:
          zuErzeugendesObjekt = new WsDatenEntfernenTaskAusfuehrer() as T;
          break;

        case Tasks.CsvDownload:
          zuErzeugendesObjekt = new CsvDownloadTaskAusfuehrer() as T;
          break;

        case Tasks.ElvoNexSchaufensterExport:
          zuErzeugendesObjekt = new ElvoNexSchaufensterExportTaskAusfuehrer() as T;
          break;

        case Tasks.Lanvoro:
          zuErzeugendesObjekt = new ElvoNex.Implementationen.WebService.Implementationen.LanvoroAnlageTaskAusfuehrer()
            as T;
          break;

        case Tasks.SelviroLangtextImport:
          zuErzeugendesObjekt = new SelviroLangtextImportTaskAusfuehrer() as T;
          break;
      }

      // Every call creates a new executor; nothing is cached between requests.
      return zuErzeugendesObjekt;
    }

    private T _ErmittleWandler<T>(object parameter) where T : class
    {
      T wandler = default(T);
      // A non-string parameter is treated as an empty string. Matching is case-sensitive, so
      // "dccpricat", for example, hits no case and yields null.
      switch (parameter is string ? (string)parameter : string.Empty)
      {
        case "DccPricat":
          wandler = new ElvoNex.Implementationen.WebService.PricatImport.DCC.PricatWandler() as T;
          break;

        case "DccPricatSort":
          wandler = new ElvoNex.Implementationen.WebService.PricatSortImport.DCC.PricatSortWandler() as T;
          break;

        case "EccPricat":
          wandler = new ElvoNex.Implementationen.WebService.PricatImport.ECC.PricatWandler() as T;
          break;

        case "EccPricatSort":
          wandler = new ElvoNex.Implementationen.WebService.PricatSortImport.ECC.PricatSortWandler() as T;
          break;

        case "FunPricat":
          wandler = new ElvoNex.Implementationen.WebService.PricatImport.FUN.PricatWandler() as T;
          break;

        case "VedPricat":
          wandler = new ElvoNex.Implementationen.WebService.PricatImport.VED.PricatWandler() as T;
          break;
      }
      // Null for unknown names, so callers have to check the result before using the converter.
      return wandler;
    }

    #endregion Private Members
  }
}
