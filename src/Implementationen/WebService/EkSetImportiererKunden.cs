/*
 * Replaces the stored customer EK sets with the records passed in, following the same steps as the
 * article importer. InitialisiereImplementation hands the database access to the Wesk service.
 * Importiere then checks its arguments, resets the error object and the list, and deletes all
 * existing entries. It maps every record to a Wesk and saves each one, collecting the returned
 * errors. Exceptions during these steps are added to the error object and logged, so the caller
 * gets every failure except null arguments in the return value.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class EkSetImportiererKunden : IEkSetImportiererKunden
  {
    #region Private Const

    private const string _TypSport = "1";
    private const int _ErwarteteSpaltenAnzahl = 5;

    #endregion Private Const

    #region Fields

    private readonly IWeskService _WeskImplementation;
    private ServerParameter _ServerParameter;
    private FehlerObjekt _Fehler;
    private List<Wesk> _WeskListe;
    private List<EkSetKundenDatenImport> _EkSetKunden;

    #endregion Fields

    #region Constructors

    public EkSetImportiererKunden() : this(new WeskImplementation())
    {
    }

    public EkSetImportiererKunden(IWeskService weskImplementation)
    {
      _WeskImplementation = weskImplementation;
    }

    #endregion Constructors

    #region IEkSetImportiererKunden Members

    /// <summary>
    /// Has to run before Importiere so that deleting and saving use the caller's database access.
    /// </summary>
    public void InitialisiereImplementation(IDbZugriff dbZugriff)
    {
      _WeskImplementation.InitialisiereImplementation(dbZugriff);
    }

    /// <summary>
    /// Null arguments throw before the try block; everything else is reported through the returned
    /// error object.
    /// </summary>
    public FehlerObjekt Importiere(ServerParameter parameter, List<EkSetKundenDatenImport> ekSetKunden)
    {
      _PruefeParameter(parameter, ekSetKunden);
      _WandleEkSetKunden();
      return _Fehler;
    }

    #endregion IEkSetImportiererKunden Members

    #region Private Members

    private void _WandleEkSetKunden()
    {
      // Fields are reset on every call, so neither the errors nor the records from a previous
      // import carry over.
      _InitialisiereFelder();

      try
      {
        _WandleEkSetKundenInWeskListe();
        _SpeichereEkSetKunden();
      }
      catch (Exception excp)
      {
        _Fehler.Add(excp.Message, null);

        LogSchreiber.SchreibeLogEintrag(LogLevel.Error, excp.Message, _ServerParameter.UserId,
                                        "EkSetImportiererKunden");
      }
    }

    private void _WandleEkSetKundenInWeskListe()
    {
      // An empty customer list only produces this Info entry, and the deletion below still takes
      // place.
      if (_EkSetKunden.Count == 0)
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info,
                                        "Keine KundenEkSets definiert, daher wurde Inhalt der Tabelle WESK gelöscht.",
                                        _ServerParameter.UserId, "EkSetImportiererKunden");
      }

      // All existing entries are deleted before the new ones are saved, which makes the import a
      // full replacement.
      _WeskImplementation.LoescheAlle(_ServerParameter);

      foreach (EkSetKundenDatenImport set in _EkSetKunden)
      {
        _FuegeDatensatzAnWeskListeAn(set);
      }
    }

    private void _FuegeDatensatzAnWeskListeAn(EkSetKundenDatenImport set)
    {
      // Status NochNichtVorhanden marks each record as new, and the type always comes from
      // _TypSport; GLNs, member number and EK set are copied from the CSV record as they are.
      _WeskListe.Add(new Wesk
                     {
                       Status = ElementStatus.NochNichtVorhanden,
                       wesk_gln_lieferant = set.GlnLieferant,
                       wesk_gln_filiale = set.GlnFiliale,
                       wesk_mitgliedsnr = set.MitgliedsNr,
                       wesk_ekset = set.EkSet,
                       wesk_typ = _TypSport
                     });
    }

    private void _InitialisiereFelder()
    {
      _Fehler = new FehlerObjekt();
      _WeskListe = new List<Wesk>();
    }

    private void _PruefeParameter(ServerParameter parameter, List<EkSetKundenDatenImport> ekSetKunden)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("parameter");
      }

      if (ekSetKunden == null)
      {
        throw new ArgumentNullException("ekSetKunden");
      }

      _ServerParameter = parameter;
      _EkSetKunden = ekSetKunden;
    }

    private void _SpeichereEkSetKunden()
    {
      // Errors from each save are appended, and the loop continues; an exception aborts it and is
      // caught in _WandleEkSetKunden.
      foreach (Wesk wesk in _WeskListe)
      {
        _Fehler.AddRange(_WeskImplementation.Speichere(_ServerParameter, wesk));
      }
    }

    #endregion Private Members
  }
}
