/*
 * Imports a price catalogue message into the database by overriding the header and position saving
 * steps of the generic message import. When saving the header, a new header first gets a generated
 * key. The supplier is then looked up by the header's GLN, and its flag decides whether item name
 * and description are swapped on every position. When saving the positions, the header key is
 * copied into positions, details and display components. These three lists are then saved in the
 * shared database access _DbZugriff.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Implementationen.WebService.Implementationen.WsArtikelstamm;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;
using ImplementationenGlobaleDefinitionen.Edifact_Import;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace ElvoNex.Implementationen.WebService
{
   [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
   [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
   public class PricatImplementation :
      NachrichtenImportImplementation<Pricat, Prik, Prip>,
      IPricatService
   {
      private readonly INachrichtenImportImplementation<Prim> _PrimService;
      private readonly IWlieService _WlieService;
      private readonly IPrdpService _PrdpService;

      public PricatImplementation()
         : this(new DbSessionFactory(),
                new PrikImplementation(),
                new PripImplementation(),
                SchluesselGeneratorFabrik.ErzeugeSchluesselgenerator(typeof(PrikSchluesselGenerator)),
                new WlieImplementation(),
                new PrdpImplementation())
      {
      }

      /// <summary>
      /// Creates a PrimImplementation for the details and passes everything else through.
      /// </summary>
      public PricatImplementation(IDbSessionFactory factory,
                                  INachrichtenImportImplementation<Prik> serviceKopf,
                                  INachrichtenImportImplementation<Prip> servicePosition,
                                  ISchluesselGenerator schluesselGenerator,
                                  IWlieService wlieService,
                                  IPrdpService prdpService)
         : this(factory, serviceKopf, servicePosition, schluesselGenerator, new PrimImplementation(), wlieService, prdpService)
      {
      }

      public PricatImplementation(IDbSessionFactory factory,
                                  INachrichtenImportImplementation<Prik> serviceKopf,
                                  INachrichtenImportImplementation<Prip> servicePosition,
                                  ISchluesselGenerator schluesselGenerator,
                                  INachrichtenImportImplementation<Prim> primService,
                                  IWlieService wlieService,
                                  IPrdpService prdpService)
         : base(factory, serviceKopf, servicePosition, schluesselGenerator)
      {
         _PrimService = primService;
         _WlieService = wlieService;
         _PrdpService = prdpService;
      }

      protected override FehlerObjekt _SpeichereNachrichtenkopf(ServerParameter parameter)
      {
         var fehler = _TrageNeuenSchluesselInKopfEin(parameter);
         // A key generation error stops the step before the header is written. A null result
         // counts as success.
         if (fehler != null && fehler.HatFehler()) { return fehler; }
         // Swapping here changes the in-memory positions, which _Speichere writes later with the
         // swapped values.
         _SetzeModelUndBezTauschen(parameter);
         // The header service is bound to the import's database access before saving.
         _ServiceKopf.InitialisiereImplementation(_DbZugriff);
         return _ServiceKopf.Speichere(parameter, _Nachricht.Kopf);
      }

      private void _SetzeModelUndBezTauschen(ServerParameter parameter)
      {
         var lieferant = _HoleWlie(parameter);
         _Nachricht.Kopf.prik_model_bez_getauscht = _ErmittelModUndBezTauschen(lieferant);
         if (_Nachricht.Kopf.prik_model_bez_getauscht)
         {
            _TauscheModelUndBeschreibung();
         }
      }

      private bool _ErmittelModUndBezTauschen(IList<Wlie> lieferant)
      {
         // No supplier found means no swap. With several matches, only the first one's flag
         // counts.
         if (lieferant == null || !lieferant.Any()) { return false; }
         return lieferant.First().wlie_ModelBez_tauschen;
      }

      private IList<Wlie> _HoleWlie(ServerParameter parameter)
      {
         string gln = _Nachricht.Kopf.prik_gln_lieferant;
         // One equality criterion on wlie_gln with the header's supplier GLN.
         var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.UND, Operator.Gleich, "wlie_gln", gln);
         return _WlieService.HoleAlleFuerFilter(parameter, filter);
      }

      private void _TauscheModelUndBeschreibung()
      {
         // Exchanges prip_artikelname and prip_beschreibung on each position. For example, name
         // "A" with description "B" becomes name "B" with description "A".
         foreach (var pos in _Nachricht.Positionen)
         {
            string artikelname = pos.prip_artikelname;
            string beschreibung = pos.prip_beschreibung;
            pos.prip_artikelname = beschreibung;
            pos.prip_beschreibung = artikelname;
         }
      }

      protected override FehlerObjekt _TrageNeuenSchluesselInKopfEin(ServerParameter parameter)
      {
         // Only a header with status Neu gets a generated key. Others keep theirs and report no
         // error.
         if (_Nachricht.Kopf.Status != ElementStatus.Neu)
         {
            return new FehlerObjekt();
         }
         _SchluesselGenerator.InitialisiereSchluesselGenerator(_DbZugriff);
         try
         {
            _Nachricht.Kopf.prik_key_prik = _SchluesselGenerator.HoleSchluesselFuer(parameter);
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
         // Keys must be set before saving so that every saved row refers to this header's key.
         _TrageSchluesselEin();
         return _Speichere(parameter);
      }

      private FehlerObjekt _Speichere(ServerParameter parameter)
      {
         // Saved in order items, details, display parts, all in the import transaction; the first
         // error stops the rest and the whole catalogue is rolled back.
         FehlerObjekt fehler = _ServicePosition.SpeichereListe(parameter, _Nachricht.Positionen, _DbZugriff);
         if (fehler != null && fehler.HatFehler()) { return fehler; }
         fehler = _PrimService.SpeichereListe(parameter, _Nachricht.Details, _DbZugriff);
         if (fehler != null && fehler.HatFehler()) { return fehler; }
         // The display component service takes the database access through initialization rather
         // than as a save argument.
         _PrdpService.InitialisiereImplementation(_DbZugriff);
         return _PrdpService.SpeichereListe(parameter, _Nachricht.DisplayKomponenten);
      }

      private void _TrageSchluesselEin()
      {
         int key = _Nachricht.Kopf.prik_key_prik;
         _TrageSchluesselInNachrichtenPositionenEin(key);
         _TrageSchluesselInNachrichtenDetailsEin(key);
         _TrageSchluesselInNachrichtenDisplayKomponentenEin(key);
      }

      private void _TrageSchluesselInNachrichtenPositionenEin(int key)
      {
         _Nachricht.Positionen.Each(pos => { _SchluesselFuerNachrichtenpositionEintragen(pos, key); });
      }

      protected override void _SchluesselFuerNachrichtenpositionEintragen(Prip pos, int key)
      {
         // Only new positions take the key. Existing ones keep their stored header reference.
         if (pos.Status == ElementStatus.Neu)
         {
            pos.prip_key_prik = key;
         }
      }

      private void _TrageSchluesselInNachrichtenDetailsEin(int key)
      {
         // Unlike positions, details and display components get the key whatever their status.
         foreach (var detail in _Nachricht.Details)
         {
            detail.prim_key_prik = key;
         }
      }

      private void _TrageSchluesselInNachrichtenDisplayKomponentenEin(int key)
      {
         _Nachricht.DisplayKomponenten.Each(komponente => { komponente.prdp_key_prik = key; });
      }
   }
}
