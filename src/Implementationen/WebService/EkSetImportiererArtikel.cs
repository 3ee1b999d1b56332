/*
 * Replaces the stored article EK sets with the records passed in. After
 * InitialisiereImplementation has handed the database access to the Wesa service, Importiere
 * checks its arguments and deletes all existing entries through the service. It then turns each
 * import record into a new Wesa and saves them one at a time. Errors from saving collect in a
 * fresh FehlerObjekt that is returned. Exceptions thrown while deleting, converting or saving are
 * added to that object and logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
  public class EkSetImportiererArtikel : IEkSetImportiererArtikel
  {
    #region Private Const

    private const string _TypSport = "1";

    #endregion Private Const

    #region Fields

    private readonly IWesaService _WesaImplementation;
    private IList<Wesa> _WesaListe;
    private FehlerObjekt _Fehler;
    private ServerParameter _ServerParameter;
    private List<EkSetArtikelDatenImport> _EkSetArtikel;

    #endregion Fields

    #region Constructors

    public EkSetImportiererArtikel() : this(new WesaImplementation())
    {
    }

    public EkSetImportiererArtikel(IWesaService wesaImplementation)
    {
      _WesaImplementation = wesaImplementation;
    }

    #endregion Constructors

    #region IEkSetImportiererArtikel Members

    /// <summary>
    /// Must be called before Importiere, as EkSetImporter does with the access of its open
    /// transaction.
    /// </summary>
    public void InitialisiereImplementation(IDbZugriff dbZugriff)
    {
      _WesaImplementation.InitialisiereImplementation(dbZugriff);
    }

    /// <summary>
    /// Null arguments throw ArgumentNullException because the check runs outside the try block; any
    /// later failure ends up in the returned error object.
    /// </summary>
    public FehlerObjekt Importiere(ServerParameter parameter, List<EkSetArtikelDatenImport> ekSetArtikel)
    {
      _PruefeParameter(parameter, ekSetArtikel);
      _WandleEkSetArtikel();
      return _Fehler;
    }

    #endregion IEkSetImportiererArtikel Members

    #region Private Members

    private void _PruefeParameter(ServerParameter parameter, List<EkSetArtikelDatenImport> ekSetArtikel)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("parameter");
      }

      if (ekSetArtikel == null)
      {
        throw new ArgumentNullException("ekSetArtikel");
      }

      _ServerParameter = parameter;
      _EkSetArtikel = ekSetArtikel;
    }

    private void _WandleEkSetArtikel()
    {
      // A new error object per call keeps errors from an earlier import out of this result.
      _InitialisiereFehlerObjekt();

      try
      {
        _WandleEkSetArtikelInWesaListe();
        _SpeichereEkSetsArtikel();
      }
      catch (Exception excp)
      {
        _Fehler.Add(excp.Message, null);

        LogSchreiber.SchreibeLogEintrag(LogLevel.Error, excp.Message, _ServerParameter.UserId,
                                        "EkSetImportiererArtikel");
      }
    }

    private void _InitialisiereFehlerObjekt()
    {
      _Fehler = new FehlerObjekt();
    }

    private void _WandleEkSetArtikelInWesaListe()
    {
      _InitialisiereWesaListe();
      _WandleListe();
    }

    private void _InitialisiereWesaListe()
    {
      _WesaListe = new List<Wesa>();
    }

    private void _WandleListe()
    {
      // An empty list is not an error: all entries are still deleted below, and the run leaves
      // only this Info entry.
      if (_EkSetArtikel.Count == 0)
      {
        LogSchreiber.SchreibeLogEintrag(LogLevel.Info,
                                        "Keine ArtikelEkSets definiert, daher wurde Inhalt der Tabelle WESA gelöscht.",
                                        _ServerParameter.UserId, "EkSetImportiererArtikel");
      }

      // Deletion comes before any record is built or saved, so the import replaces the existing
      // entries rather than merging with them.
      _WesaImplementation.LoescheAlle(_ServerParameter);

      foreach (EkSetArtikelDatenImport datensatz in _EkSetArtikel)
      {
        _FuegeDatenSatzAnWesaListeAn(datensatz);
      }
    }

    private void _FuegeDatenSatzAnWesaListeAn(EkSetArtikelDatenImport datensatz)
    {
      // Each record is marked as not yet present and receives the fixed type from _TypSport; the
      // other fields are copied unchanged from the CSV record.
      _WesaListe.Add(new Wesa
                     {
                       Status = ElementStatus.NochNichtVorhanden,
                       wesa_gln_lieferant = datensatz.GlnLieferant,
                       wesa_katalognr = datensatz.KatalogNr,
                       wesa_artikelnr = datensatz.ArtikelNr,
                       wesa_ekset = datensatz.EkSet,
                       wesa_typ = _TypSport
                     });
    }

    private void _SpeichereEkSetsArtikel()
    {
      // Errors returned by Speichere do not stop the loop, so the result can hold errors for
      // several records; only an exception ends the loop early, through the catch in
      // _WandleEkSetArtikel.
      foreach (Wesa wesa in _WesaListe)
      {
        _Fehler.AddRange(_WesaImplementation.Speichere(_ServerParameter, wesa));
      }
    }

    #endregion Private Members
  }
}
