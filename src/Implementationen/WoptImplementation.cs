/*
 * Reads one option from the database and converts its stored text value to the requested type.
 * HoleOption stores its arguments in fields, loads the first matching option row, and casts its
 * wopt_wert with TypCaster. A failed conversion is logged with the option's number and
 * description, then rethrown inside a new exception. Because these steps share instance fields,
 * concurrent calls on one instance would interfere.
 */
namespace Implementationen
{
    using System;
    using System.Linq;
    using System.ServiceModel;

    using ElvoNex;
    using ElvoNex.Datenzugriff;

    using global::GlobaleDefinitionen;

    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class WoptImplementation : ImplementationenBasis<Wopt, IWoptMapper>, IWoptService
    {
        private ServerParameter _ServerParameter;

        private int _OptionNummer;

        private Wopt _Option;

        #region Constructors and Destructors

        public WoptImplementation()
            : base(new WoptMapper())
        {
        }

        public WoptImplementation(IWoptMapper mapper)
            : base(mapper)
        {
        }

        public WoptImplementation(IWoptMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        #endregion

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public T1 HoleOption<T1>(ServerParameter serverParameter, int optionsNummer)
        {
            _SpeichereParameter(serverParameter, optionsNummer);
            _LiesWertAusDb();
            return _WandleWert<T1>();
        }

        private void _SpeichereParameter(ServerParameter serverParameter, int optionsNummer)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            _ServerParameter = serverParameter;
            _OptionNummer = optionsNummer;
        }

        private void _LiesWertAusDb()
        {
            // If the mapper returns several rows, only the first one is used.
            _Option = Mapper.HoleFuerOption(_ServerParameter, _OptionNummer).FirstOrDefault();
        }

        private T1 _WandleWert<T1>()
        {
            try
            {
                return _ErmittleWert<T1>();
            }
            catch (Exception ex)
            {
                var meldung = string.Format("Option: {0} / {1} konnte nicht ermittelt werden.", _Option.wopt_option, _Option.wopt_bezeichnung);
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, meldung, IpOsApp.AnwenderNummer, "IPOS", ex);
                // The original exception is kept as the inner exception, so callers see both the
                // option message and the cause.
                throw new Exception(meldung, ex);
            }
        }

        private T1 _ErmittleWert<T1>()
        {
            return TypCaster.CastStringToT1<T1>(_Option.wopt_wert);
        }
    }
}
