/*
 * WCF service for Wkpr price records on top of ImplementationenBasis. It overrides SpeichereListe
 * so that records flagged SollGeloeschtWerden are marked Geloescht and handed to the base deletion
 * helper before the list is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, InstanceContextMode = InstanceContextMode.PerSession)]
    public class WkprImplementation : ImplementationenBasis<Wkpr, IWkprMapper>, IWkprService
    {
        public WkprImplementation()
            : base(new WkprMapper())
        {
        }

        public WkprImplementation(IWkprMapper mapper)
            : base(mapper)
        {
        }

        public WkprImplementation(IWkprMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        public override FehlerObjekt  SpeichereListe(ServerParameter parameter, IList<Wkpr> liste)
        {
            try
            {
                var fehlerobjekt = new FehlerObjekt();
                _ErstelleBenoetigtenMapper(parameter);

                // An empty list runs neither branch and returns an empty FehlerObjekt; a list
                // containing only deletions skips the save call.
                var zuLoeschendListe = liste.Where(x => x.SollGeloeschtWerden);

                if (zuLoeschendListe != null && zuLoeschendListe.Any())
                {
                    foreach (var wkpr in zuLoeschendListe)
                        wkpr.Status = ElementStatus.Geloescht;

                    // The whole list is passed, with the flagged items now carrying status
                    // Geloescht; the returned errors are collected.
                    fehlerobjekt.AddRange(_LoescheAusListe(parameter, liste));
                }

                var zuSpeichernPreise = liste.Where(x => !x.SollGeloeschtWerden);

                if (zuSpeichernPreise != null && zuSpeichernPreise.Any())
                {
                    // The mapper receives the whole list, including items marked Geloescht; its
                    // errors are read from AktuelleFehlermeldungen after the call.
                    Mapper.SpeichereListe(parameter, liste);
                    fehlerobjekt.AddRange(Mapper.AktuelleFehlermeldungen);
                }
                return fehlerobjekt;
            }
            catch (Exception exception)
            {
                // The exception is logged with the user id and the tag "IPOS", then rethrown with
                // throw; so the original stack trace is kept.
                LogSchreiber.SchreibeException(exception, parameter.UserId, "IPOS");
                throw;
            }
        }
    }
}
