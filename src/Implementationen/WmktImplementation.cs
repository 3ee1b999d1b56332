/*
 * Service for Wmkt records that adds creation of new records, mail account lookups and key
 * assignment on save. ErstelleNeuesElement asks the mapper for a new Kennzeichen and returns a
 * record with defaults and status Neu. If creation fails, the error is logged and null is
 * returned. SpeichereListe gives every new record a key from the key generator before the base
 * class saves the list. The lookup operations delegate directly to the mapper.
 */
namespace Implementationen
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ServiceModel;

    using ElvoNex;
    using ElvoNex.Backend.Basis;
    using ElvoNex.Datenzugriff;

    using global::GlobaleDefinitionen;

    using global::GlobaleDefinitionen.Extensions;

    public class WmktImplementation : ImplementationenBasis<Wmkt, IWmktMapper>, IWmktService
    {
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;

        #region Constructors and Destructors

        public WmktImplementation()
            : this(new WmktMapper(), DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>())
        {
        }

        public WmktImplementation(IWmktMapper mapper, ISchluesselGeneratorBasis schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        /// <summary>
        /// No key generator is set by this constructor. _TrageSchluesselEinIn needs one whenever a
        /// list containing new records is saved.
        /// </summary>
        public WmktImplementation(IWmktMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Wmkt ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                // Failures are logged under "IPOS" and turned into a null result, so callers must
                // check for null instead of catching.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Wmkt HoleEmailKontodatenFuer(ServerParameter parameter, int keyWmkt)
        {
            return Mapper.HoleEmailKontodatenFuer(parameter, keyWmkt);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Wmkt HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyWmkt)
        {
            return Mapper.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(parameter, keyWmkt);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Wmkt> HoleAlleMailkontenFuerSmtpVersand(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleMailkontenFuerSmtpVersand(serverParameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Wmkt> HoleAlleMailkontenFuerMailAbruf(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleMailkontenFuerMailAbruf(serverParameter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Wmkt> liste)
        {
            // Keys are written into the passed elements themselves before the base save, so the
            // caller's objects carry the new keys afterwards.
            liste.Each(x => _TrageSchluesselEinIn(parameter, x));
            return base.SpeichereListe(parameter, liste);
        }

        private Wmkt _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            // A new record gets an empty description, wmkt_ssl_tls 0, the caller's Mandant and
            // Editor, and the current time as edit date. Its status Neu is what later makes
            // _TrageSchluesselEinIn assign a key.
            var neuesElement = new Wmkt
                                   {
                                       wmkt_mandant = serverParameter.Mandant,
                                       wmkt_bez = string.Empty,
                                       wmkt_wmkt = neuesKennzeichen,
                                       wmkt_ssl_tls = 0,
                                       wmkt_editor = serverParameter.Editor,
                                       wmkt_editdat = DatumsBereitsteller.Jetzt(),
                                       Status = ElementStatus.Neu
                                   };

            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        protected override void _TrageSchluesselEinIn(ServerParameter parameter, Wmkt element)
        {
            // Only records with status Neu get a key, and existing ones keep theirs. Example: a
            // list with one new and two changed records asks the generator once.
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }

            element.wmkt_key_wmkt = _SchluesselGenerator.HoleSchluesselFuer(parameter, "wmkt");
        }
    }
}
