/*
 * Stores and loads assortment messages linked to price catalogues. Saving overrides the generic
 * import hooks: a new header gets a generated key, then each assortment position gets that key and
 * is saved one by one in the existing transaction. LadeFuer goes the other way: it finds the
 * single assortment header matching a given catalogue, then loads its positions through a position
 * service. The parameter passed to LadeFuer is stored in _Parameter for the private load helpers.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using ImplementationenGlobaleDefinitionen.Edifact_Import;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace ElvoNex.Implementationen.WebService
{
   [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
   [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
   public class PricatSortImplementation :
      NachrichtenImportImplementation<PricatSort, Prsk, PricatSortPosition>,
      IPricatSortService
   {
      #region "Felder"
      /// <summary>
      /// Set by LadeFuer and read by the load helpers. The save path uses its own parameter
      /// argument instead.
      /// </summary>
      private ServerParameter _Parameter;
      #endregion

      #region "public Konstruktoren"
      public PricatSortImplementation()
         : this(new DbSessionFactory(),
                new PrskImplementation(),
                new PricatSortPositionImplementation(),
                SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(PrskSchluesselGenerator)))
      {
      }

      public PricatSortImplementation(IDbSessionFactory factory,
                                      INachrichtenImportImplementation<Prsk> serviceKopf,
                                      INachrichtenImportImplementation<PricatSortPosition> servicePosition,
                                      ISchluesselGenerator schluesselGenerator)
         : base(factory, serviceKopf, servicePosition, schluesselGenerator)
      {
      }
      #endregion

      #region "Geschützte Felder"
      /// <summary>
      /// Creates a new position service on each call. A subclass can replace this field with
      /// another factory.
      /// </summary>
      protected Func<IPricatSortPositionService> _PricatSortPositionService = () => new PricatSortPositionImplementation();
      #endregion

      #region "Geschützte Methoden"
      protected override FehlerObjekt _SpeichereNachrichtenkopf(ServerParameter parameter)
      {
         FehlerObjekt fehler = _TrageNeuenSchluesselInKopfEin(parameter);
         if (fehler.HatFehler()) { return fehler; }
         _ServiceKopf.InitialisiereImplementation(_DbZugriff);
         return _ServiceKopf.Speichere(parameter, _Nachricht.Kopf);
      }

      /// <summary>
      /// Only a header with status Neu gets a generated key. A generator exception is logged and
      /// returned as an error.
      /// </summary>
      protected override FehlerObjekt _TrageNeuenSchluesselInKopfEin(ServerParameter parameter)
      {
         if (_Nachricht.Kopf.Status != ElementStatus.Neu)
         {
            return new FehlerObjekt();
         }
         _SchluesselGenerator.InitialisiereSchluesselGenerator(_DbZugriff);
         try
         {
            _Nachricht.Kopf.prsk_key_prsk = _SchluesselGenerator.HoleSchluesselFuer(parameter);
         }
         catch (Exception ex)
         {
            LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
            return new FehlerObjekt(ex.Message);
         }
         return new FehlerObjekt();
      }

      protected override FehlerObjekt _SpeichereNachrichtenpositionen(ServerParameter parameter)
      {
         int key = _Nachricht.Kopf.prsk_key_prsk;
         // The position service is bound to the import's database access once, before the loop.
         _ServicePosition.InitialisiereImplementation(_DbZugriff);
         foreach (var position in _Nachricht.Positionen)
         {
            _SchluesselFuerNachrichtenpositionEintragen(position, key);
            FehlerObjekt fehler = _SpeichereNachrichtenposition(parameter, position);
            // Stops at the first failing position. The remaining positions are neither keyed nor
            // saved.
            if (fehler.HatFehler()) { return fehler; }
         }
         return new FehlerObjekt();
      }

      protected override void _SchluesselFuerNachrichtenpositionEintragen(PricatSortPosition sortiment, int key)
      {
         // The key goes onto the assortment record and onto each of its inner positions.
         sortiment.Sortiment.prss_key_prsk = key;
         foreach (var position in sortiment.Positionen)
         {
            position.prsp_key_prsk = key;
         }
      }

      protected override FehlerObjekt _SpeichereNachrichtenposition(ServerParameter parameter, PricatSortPosition pos)
      {
         return _ServicePosition.SpeichereInBestehenderTransaktion(parameter, pos, _DbZugriff);
      }
      #endregion

      #region "Methoden von IPricatSortService"
      public PricatSort LadeFuer(ServerParameter parameter, Prik katalog)
      {
         _Parameter = parameter;
         Prsk sortimentkopf = _LadeSortimentkopfFuer(katalog);
         // No matching header gives null, and positions are not loaded.
         if (sortimentkopf == null)
         {
            return null;
         }
         var sortimentpositionen = _LadeSortimentpositionenFuer(sortimentkopf);
         return new PricatSort { Kopf = sortimentkopf, Positionen = sortimentpositionen };
      }
      #endregion

      #region "Private Methoden"
      private Prsk _LadeSortimentkopfFuer(Prik katalog)
      {
         IList<Filterkriterium> filter = _ErstelleFilterFuerSortimentkopfAus(katalog);
         var kopf = _ServiceKopf.HoleAlleFuerFilter(_Parameter, filter);
         // More than one match is logged with catalogue number, key and file name, then thrown. No
         // match gives null via FirstOrDefault.
         if (kopf.Count > 1)
         {
            string fehlermeldung = $"Es wurde mehr als ein Sortimentkopf zum Katalog gefunden: {katalog.prik_katalognr} Prik: {katalog.prik_key_prik} {katalog.prik_dateiname}";
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehlermeldung, _Parameter.UserId, "IPOS");
            throw new InvalidDataException("Es wurde mehr als ein Sortimentkopf zum Katalog gefunden!");
         }
         return kopf.FirstOrDefault();
      }

      private IList<Filterkriterium> _ErstelleFilterFuerSortimentkopfAus(Prik katalog)
      {
         // Supplier GLN and creation date are matched for every format. The switch below narrows
         // further for ECC and DCC. For example, a DCC catalogue yields four criteria (GLN, date,
         // catalogue number, document number). Any other format keeps only the first two.
         var filter = new List<Filterkriterium>{_FilterkriteriumFuer("prsk_gln_lieferant", katalog.prik_gln_lieferant),
                                                _FilterkriteriumFuer("prsk_erstelldatum", katalog.prik_erstelldatum)};
         switch (katalog.prik_format)
         {
            case "ECC":
               filter.Add(_FilterkriteriumFuer("prsk_katalognr", katalog.prik_katalognr));
               break;
            case "DCC":
               filter.Add(_FilterkriteriumFuer("prsk_katalognr", katalog.prik_katalognr));
               filter.Add(_FilterkriteriumFuer("prsk_dokumentennummer", katalog.prik_dokumentennummer));
               break;
         }
         return filter;
      }

      private IList<PricatSortPosition> _LadeSortimentpositionenFuer(Prsk kopf)
      {
         return _PricatSortPositionService().LadeFuer(_Parameter, kopf);
      }

      /// <summary>
      /// Every criterion built here is an AND equality test on one column.
      /// </summary>
      private Filterkriterium _FilterkriteriumFuer(string tabellenFeld, object wert)
      {
         return new Filterkriterium
         {
            Filtertyp = Filtertyp.UND,
            Operator = Operator.Gleich,
            Tabellenfeld = tabellenFeld,
            Wert = wert
         };
      }
      #endregion
   }
}
