/*
 * Imports EK sets from two CSV files, one for articles and one for customers, found in the EkSets
 * subfolder of the Edifact transfer path. Importiere stores the parameters and runs _Importiere,
 * which builds both file names and stops early unless both files exist. Otherwise it parses each
 * file into a list and saves both lists through their importers inside one database transaction.
 * Only if that transaction reports no error are both files moved to an Old subfolder. Parameter,
 * path, file names and lists sit in instance fields that each run overwrites in this order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using ElvoNex.GlobaleDefinitionen.Wawi.Interfaces;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class EkSetImportierer : IEkSetImportierer
  {
    #region Constructors

    /// <summary>
    /// Creates the concrete default for every collaborator and passes them to the injecting
    /// constructor.
    /// </summary>
    public EkSetImportierer() : this(new DbSessionFactory(), new ApplicationSettings(), new EkSetImportiererArtikel(),
                                     new EkSetImportiererKunden(), new CsvDateiZerleger<EkSetArtikelDatenImport>(),
                                     new CsvDateiZerleger<EkSetKundenDatenImport>(), new DateiBasisOperationen(),
                                     new VerzeichnisBasisOperationen())
    {
    }

    public EkSetImportierer(IDbSessionFactory factory,
                            global::Implementationen.Basisoperationen.IApplicationSettings applicationSettings,
                            IEkSetImportiererArtikel ekSetImportiererArtikel,
                            IEkSetImportiererKunden ekSetImportiererKunden,
                            ICsvDateiZerleger<EkSetArtikelDatenImport> csvDateiZerlegerEkSetArtikelDatenImport,
                            ICsvDateiZerleger<EkSetKundenDatenImport> csvDateiZerlegerEkSetKundenDatenImport,
                            IDateiBasisOperationen dateiBasisOperationen,
                            IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
    {
      _DbSessionFactory = factory;
      _ApplicationSettings = applicationSettings;
      _EkSetImportiererArtikel = ekSetImportiererArtikel;
      _EkSetImportiererKunden = ekSetImportiererKunden;
      _CsvDateiZerlegerEkSetArtikelDatenImport = csvDateiZerlegerEkSetArtikelDatenImport;
      _CsvDateiZerlegerEkSetKundenDatenImport = csvDateiZerlegerEkSetKundenDatenImport;
      _DateiBasisOperationen = dateiBasisOperationen;
      _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
    }

    #endregion Constructors

    #region Fields

    private const string _Unterordner = "EkSets";
    private const string _DateinameEkSetArtikel = "TARTEKSET_DCC.csv";
    private const string _DateinameEkSetKunden = "TCUSTEKSET_DCC.csv";
    /// <summary>
    /// Static, so it is shared by all instances and reassigned by every constructor call;
    /// _DbSession reads it only when invoked.
    /// </summary>
    private static IDbSessionFactory _DbSessionFactory;
    private readonly global::Implementationen.Basisoperationen.IApplicationSettings _ApplicationSettings;
    private readonly IEkSetImportiererArtikel _EkSetImportiererArtikel;
    private readonly IEkSetImportiererKunden _EkSetImportiererKunden;
    private readonly ICsvDateiZerleger<EkSetArtikelDatenImport> _CsvDateiZerlegerEkSetArtikelDatenImport;
    private readonly ICsvDateiZerleger<EkSetKundenDatenImport> _CsvDateiZerlegerEkSetKundenDatenImport;
    private readonly IDateiBasisOperationen _DateiBasisOperationen;
    private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
    /// <summary>
    /// Per-run state: Importiere and the early steps of _Importiere set these, and the later steps
    /// of the same run read them.
    /// </summary>
    private ServerParameter _Parameter;
    private string _Pfad;
    private List<EkSetArtikelDatenImport> _EkSetArtikel;
    private List<EkSetKundenDatenImport> _EkSetKunden;
    private string _DateinameUndPfadEkSetArtikel;
    private string _DateinameUndPfadEkSetKunden;

    #endregion Fields

    #region IEkSetImportierer Members

    /// <summary>
    /// Every exception of the run is logged here instead of reaching the caller; a null parameter
    /// throws in _SetzeServerParameter before any file is touched.
    /// </summary>
    public void Importiere(ServerParameter parameter)
    {
      try
      {
        _SetzeServerParameter(parameter);
        _Importiere();
      }
      catch (Exception excp)
      {
        LogSchreiber.SchreibeException(excp, _Parameter.UserId, "EkSetImportierer");
      }
    }

    #endregion IEkSetImportierer Members

    #region Private Members

    /// <summary>
    /// Opens a new session from the static factory on each call.
    /// </summary>
    private readonly Func<IDbSession> _DbSession = () => { return _DbSessionFactory.CreateSession(); };

    private void _Importiere()
    {
      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Start: Ek-Set-Import", _Parameter.UserId, "IPOS");

      // Nothing is saved or moved unless both files exist. One missing file has already been
      // logged; if both are missing, the run stops without a log entry.
      if (!_LeseEkSetDateienEin())
      {
        return;
      }

      // Both imports run in one transaction through _SpeichereEkSets, which receives that
      // transaction's database access and returns the error object that decides the outcome below.
      FehlerObjekt fehler = _DbSession().FuehreInTransaktionAus(_SpeichereEkSets);

      if (fehler.HatFehler())
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Ende: Fehler beim Ek-Set-Import: " + fehler, _Parameter.UserId,
                                        "IPOS");
      }

      if (!fehler.HatFehler())
      {
        // The files are moved only after a save without errors, so after a failed run they stay
        // where they are and the next run finds them again.
        _VerschiebeDieDatei(_DateinameUndPfadEkSetArtikel);
        _VerschiebeDieDatei(_DateinameUndPfadEkSetKunden);

        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Ende: Ek-Set-Import erfolgreich", _Parameter.UserId, "IPOS");
      }
    }

    private bool _LeseEkSetDateienEin()
    {
      // The path must be set first, because the full file names are built from it.
      _ErmittleTransferPfadFuerImport();
      _ErmittleVollstaendigeDateinamen();

      if (_FehltEineDerEkSetDateien())
      {
        return false;
      }

      // Both files are parsed completely into memory before the transaction starts, and the logged
      // counts show how many records each file produced.
      _EkSetArtikel = _CsvDateiZerlegerEkSetArtikelDatenImport.Zerlege(_DateinameUndPfadEkSetArtikel);
      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Ek-Set-Import: Anzahl Artikel: " + _EkSetArtikel.Count,
                                      _Parameter.UserId, "IPOS");

      _EkSetKunden = _CsvDateiZerlegerEkSetKundenDatenImport.Zerlege(_DateinameUndPfadEkSetKunden);
      LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Ek-Set-Import: Anzahl Kunden: " + _EkSetKunden.Count,
                                      _Parameter.UserId, "IPOS");

      return true;
    }

    /// <summary>
    /// Returns true if at least one file is missing, because the import needs both. For example,
    /// with the article file present and the customer file missing, the first two checks pass and
    /// the third logs the missing customer file and returns true.
    /// </summary>
    private bool _FehltEineDerEkSetDateien()
    {
      bool artikelEkSetExistiert = _DateiBasisOperationen.ExistiertDieDatei(_DateinameUndPfadEkSetArtikel);
      bool kundenEkSetExistiert = _DateiBasisOperationen.ExistiertDieDatei(_DateinameUndPfadEkSetKunden);

      if (!artikelEkSetExistiert && !kundenEkSetExistiert)
      {
        return true;
      }

      if (!artikelEkSetExistiert)
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Die Datei der ArtikelEkSets ist nicht vorhanden.",
                                        _Parameter.UserId, "IPOS");
        return true;
      }

      if (!kundenEkSetExistiert)
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info, "Die Datei der KundenEkSets ist nicht vorhanden.",
                                        _Parameter.UserId, "IPOS");
        return true;
      }

      return false;
    }

    /// <summary>
    /// For a transfer path T, the results are T/EkSets/TARTEKSET_DCC.csv and
    /// T/EkSets/TCUSTEKSET_DCC.csv.
    /// </summary>
    private void _ErmittleVollstaendigeDateinamen()
    {
      _DateinameUndPfadEkSetArtikel = Path.Combine(_Pfad, _DateinameEkSetArtikel);
      _DateinameUndPfadEkSetKunden = Path.Combine(_Pfad, _DateinameEkSetKunden);
    }

    /// <summary>
    /// Articles are imported first. If they report an error, the customer import is skipped and the
    /// article error is returned. Each importer has to receive the transaction's database access
    /// before its Importiere call.
    /// </summary>
    private FehlerObjekt _SpeichereEkSets(IDbZugriff dbZugriff)
    {
      _EkSetImportiererArtikel.InitialisiereImplementation(dbZugriff);
      FehlerObjekt fehler = _EkSetImportiererArtikel.Importiere(_Parameter, _EkSetArtikel);

      if (fehler.HatFehler())
      {
        return fehler;
      }

      _EkSetImportiererKunden.InitialisiereImplementation(dbZugriff);
      FehlerObjekt fehlerObjekt = _EkSetImportiererKunden.Importiere(_Parameter, _EkSetKunden);

      return fehlerObjekt;
    }

    private void _SetzeServerParameter(ServerParameter parameter)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("parameter");
      }

      _Parameter = parameter;
    }

    /// <summary>
    /// The import folder is the EkSets subfolder of the Edifact transfer path from the application
    /// settings.
    /// </summary>
    private void _ErmittleTransferPfadFuerImport()
    {
      _Pfad = Path.Combine(_ApplicationSettings.TransferPfadFuerEdifact(), _Unterordner);
    }

    private void _VerschiebeDieDatei(string dateiname)
    {
      string zielDatei = _ErmittlePfadUndNamenDerZielDatei(dateiname);

      // The Old directory is created first so that it exists when the file is moved into it.
      _ErstelleZielVerzeichnis(zielDatei);
      _DateiBasisOperationen.DateiVerschieben(dateiname, zielDatei);
    }

    /// <summary>
    /// Builds the archive name in an Old folder next to the file. For example,
    /// .../EkSets/TARTEKSET_DCC.csv becomes .../EkSets/Old/TARTEKSET_DCC.OLD. The name is
    /// upper-cased first so that Replace finds the extension whatever its original casing.
    /// </summary>
    private string _ErmittlePfadUndNamenDerZielDatei(string dateiname)
    {
      FileInfo zieldateiInfo = new FileInfo(dateiname);

      string oldVerzeichnis = _VerzeichnisBasisOperationen.Combine(zieldateiInfo.DirectoryName, "Old");
      string altePfadUndDateiname =
        _VerzeichnisBasisOperationen.Combine(oldVerzeichnis,
                                             zieldateiInfo.Name.ToUpper().Replace(".CSV", ".OLD"));
      return altePfadUndDateiname;
    }

    private void _ErstelleZielVerzeichnis(string zielDatei)
    {
      string verzeichnis = new FileInfo(zielDatei).DirectoryName;
      _VerzeichnisBasisOperationen.ErstelleVerzeichnis(verzeichnis);
    }

    #endregion Private Members
  }
}
