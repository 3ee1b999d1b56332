/*
 * Converts one PricatSort position into a given WsSortiment by running the Wksk converter and then
 * the Wksp converter, which change the WsSortiment in place. Null inputs throw. Any exception from
 * either converter is caught and returned as a message in the FehlerObjekt, so callers check the
 * result instead of catching.
 */
using System;
using ElvoNex.Implementationen.Edifact.WebService;
using GlobaleDefinitionen;
namespace ElvoNex.Implementationen.WebService
{
    public class WsSortimentWandler : IWsSortimentWandler
    {
        public WsSortimentWandler() : this(new WkskWandler(), new WkspWandler())
        {
        }

        public WsSortimentWandler(IWkskWandler wkskWandler, IWkspWandler wkspWandler)
        {
            _WkskWandler = wkskWandler;
            _WkspWandler = wkspWandler;
        }

        public FehlerObjekt Wandle(ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment)
        {
            
            // parameter is not checked and is passed on as given.
            _PruefeParameter(sortiment, wsSortiment);
            _SpeichereParameter(parameter, sortiment, wsSortiment);
	        _InitialisiereFehlerObjekt();

            _Wandle();

            return _Fehler;
        }

        private void _Wandle()
        {
            try
            {
                // If the Wksk conversion throws, the Wksp conversion does not run, and any changes
                // already made to the WsSortiment remain.
                _WkskWandler.Wandle(_Parameter, _Sortiment, _WsSortiment);
                _WkspWandler.Wandle(_Parameter, _Sortiment, _WsSortiment);
            }
            catch(Exception ex)
            {
                // ex.ToString() puts the exception type and stack trace into the message, unlike
                // the plain Message text used by the other error paths here.
                _Fehler.Add(ex.ToString());
            }
        }

        private void _InitialisiereFehlerObjekt()
        {
            _Fehler = new FehlerObjekt();
        }

        private void _SpeichereParameter(ServerParameter parameter, PricatSortPosition sortiment, WsSortiment wsSortiment)
        {
            _Sortiment = sortiment;
            _WsSortiment = wsSortiment;
            _Parameter = parameter;
        }

        private void _PruefeParameter(PricatSortPosition sortiment, WsSortiment wsSortiment)
        {
            if (sortiment == null)
            {
                throw new ArgumentNullException("sortiment");
            }
            if (wsSortiment == null)
            {
                throw new ArgumentNullException("wsSortiment");
            }
        }

        private readonly IWkskWandler _WkskWandler;
        private readonly IWkspWandler _WkspWandler;
        private PricatSortPosition _Sortiment;
        private WsSortiment _WsSortiment;
        private FehlerObjekt _Fehler;
        private ServerParameter _Parameter;
    }
}
