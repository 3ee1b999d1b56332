/*
 * Checks that a parameter is given and forwards the Zast update to the injected
 * IZastAktualisierungService, returning its result unchanged. A null parameter throws
 * ArgumentNullException before the service is called.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class ZastAktualisierer : IZastAktualisierer
    {
        public ZastAktualisierer() : this(new ZastAktualisierungImplementation())
        {
        }

        public ZastAktualisierer(IZastAktualisierungService zastImplementation)
        {
            _ZastImplementation = zastImplementation;
        }

        public FehlerObjekt AktualisiereZast(ServerParameter parameter)
        {
            _PruefeParameter(parameter);
            // Exceptions from the service are not caught here; ZastAktualisierenTaskAusfueher
            // turns them into an error object.
            var fehler = _ZastImplementation.AktualisiereZast(parameter);
            
            return fehler;
        }

        private void _PruefeParameter(ServerParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
        }

        private readonly IZastAktualisierungService _ZastImplementation;
    }
}
