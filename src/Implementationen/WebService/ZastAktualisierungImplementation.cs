/*
 * Refreshes Zast data through the mapper and checks a fixed list of five memory tables with an
 * ITabellenPruefer. AktualisiereZast runs the mapper first, and only if it reported no errors does
 * it check the table sizes, stopping at the first table with messages.
 * StelleSicherDasDieMemoryTabellenGefuelltSind walks the same list. It returns the first error
 * from the emptiness check and starts a refresh at the first empty table. Every constructor builds
 * the table list. The parameterless one creates a second ZastAktualisiererMapper for its own
 * calls, separate from the one given to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class
    ZastAktualisierungImplementation
    : ImplementationenBasis<Zast, IZastAktualisiererMapper>,
    IZastAktualisierungService
  {
    #region Private Felder
    private readonly ITabellenPruefer _TabellenPruefer;
    private List<string> _ListeDerMemorytabellen;
    /// <summary>
    /// All Zast calls in this class go through this mapper, not through the base's Mapper.
    /// </summary>
    private readonly IZastAktualisiererMapper _ZastAktualisiererMapper;

    #endregion

    #region Konstruktoren
    public ZastAktualisierungImplementation()
      : base(new ZastAktualisiererMapper())
    {
      _ZastAktualisiererMapper = new ZastAktualisiererMapper();
      _TabellenPruefer = new TabellenPruefer();
      _ErstelleListeDerMemorytabellen();
    }

    public ZastAktualisierungImplementation(IZastAktualisiererMapper zastAktualisiererMapper,
      ITabellenPruefer tabellenPruefer)
      : base(zastAktualisiererMapper)
    {
      _TabellenPruefer = tabellenPruefer;
      _ZastAktualisiererMapper = zastAktualisiererMapper;
      _ErstelleListeDerMemorytabellen();
    }

    public ZastAktualisierungImplementation(IZastAktualisiererMapper zastAktualisiererMapper,
      IDbSessionFactory sessionFactory, ITabellenPruefer tabellenPruefer)
      : base(zastAktualisiererMapper, sessionFactory)
    {
      _TabellenPruefer = tabellenPruefer;
      _ZastAktualisiererMapper = zastAktualisiererMapper;
      _ErstelleListeDerMemorytabellen();
    }
    #endregion

    #region Private Methoden

    private void _ErstelleListeDerMemorytabellen()
    {
      // The order matters, because both checks stop at the first table that fails.
      _ListeDerMemorytabellen = new List<string>
      {
        "WESA_MEM",
        "ZAST",
        "ZAST_MEM_EAN",
        "ZAST_MEM_SUCH",
        "ZAST_MEM_GRUPPE"
      };
    }
    #endregion

    #region IZastAktualisierungService Implementierung
    /// <summary>
    /// Rufe die Stored Procedure auf die die Einträge für die Zast-Tabelle anzulegen
    /// </summary>
    /// <returns>War es erfolgreich?</returns>
    public FehlerObjekt AktualisiereZast(ServerParameter parameter)
    {
      FehlerObjekt fehlerObjekt = _ZastAktualisiererMapper.AktualisiereZast(parameter);
      // Null or zero entries count as a successful mapper run.
      if (fehlerObjekt == null || fehlerObjekt.Count == 0)
      {
        return _IstdasTabellenGroessenPruefenFehlgeschlagen(parameter, fehlerObjekt);
      }

      // Mapper errors are returned unchanged, without a size check.
      return fehlerObjekt;
    }

    /// <summary>
    /// Appends the table's messages to fehler and returns true when there are any. The caller
    /// relies on that return value to stop.
    /// </summary>
    private bool _IstdasTabellenGroessenPruefenFehlgeschlagen(string tabelle, ServerParameter serverParameter,
      FehlerObjekt fehler)
    {
      if (fehler == null)
      {
        fehler = new FehlerObjekt();
      }

      FehlerObjekt fehlerProTabelle = _TabellenPruefer.PruefeTabellenGroesse(serverParameter, tabelle);
      if (fehlerProTabelle == null || fehlerProTabelle.Fehlermeldungen == null ||
          fehlerProTabelle.Fehlermeldungen.Count == 0)
      {
        return false;
      }

      fehler.AddRange(fehlerProTabelle);

      return true;
    }

    private FehlerObjekt _IstdasTabellenGroessenPruefenFehlgeschlagen(ServerParameter serverParameter,
      FehlerObjekt fehler)
    {
      if (fehler == null)
      {
        fehler = new FehlerObjekt();
      }

      // The result of Any is discarded, and its short-circuit only ends the loop. Example: if ZAST
      // reports messages, the three tables after it are not checked. The errors travel to the
      // caller in fehler.
      _ListeDerMemorytabellen.Any(tabname => _IstdasTabellenGroessenPruefenFehlgeschlagen(tabname, serverParameter, fehler));

      return fehler;
    }

    public FehlerObjekt StelleSicherDasDieMemoryTabellenGefuelltSind(ServerParameter parameter)
    {
      var fehler = new FehlerObjekt();

      try
      {
        foreach (var tabellenName in _ListeDerMemorytabellen)
        {
          // IstDieTabelleLeer must run before TabelleIstLeer is read, because the checker's state
          // carries the result.
          fehler = _TabellenPruefer.IstDieTabelleLeer(parameter, tabellenName);
          if (fehler != null && fehler.Count > 0)
          {
            return fehler;
          }
          if (_TabellenPruefer.TabelleIstLeer)
          {
            // The first empty table triggers a full refresh, and the tables after it are not
            // checked.
            return AktualisiereZast(parameter);
          }
        }
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId, "ZastImplementation");
        // The exception is both logged and appended to the returned result.
        fehler.Add(ex.ToString());
      }

      return fehler;
    }
    #endregion
  }
}
