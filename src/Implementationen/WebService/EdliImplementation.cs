/*
 * Records EDIFACT files by name and date as Edli rows for the web services and reads such rows
 * back through the injected IEdliMapper. A new row is marked new in two places: its element status
 * and its stored file status byte. A later query by that byte through HoleErstenDatensatzFuer can
 * then find it.
 */
using System;
using ElvoNex.Datenzugriff;
using ElvoNex.Datenzugriff.WebService;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    /// Implementation des Webservices für den Zugriff auf Edli.
    /// Achtung! Diese darf nur von den Webservices verwendet werden!
    /// Will man eine lokale Datenbankverwendung in einer Anwendung nutzen, so
    /// muss die entsprechende Datenbank-Implementation verwendet werden.
    /// </summary>
    public class EdliImplementation : ImplementationenBasis<Edli, IEdliMapper>, IEdliService
    {
        #region Konstruktor

        public EdliImplementation() : base(DatenMapperFabrik.Erzeuge<IEdliMapper>()) { }

        public EdliImplementation(IEdliMapper mapper) : base(mapper) { }

        public EdliImplementation(IEdliMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory) { }
        #endregion


        #region Implementation of IEdliService

        public void ErzeugeEintragFuer(ServerParameter serverParameter, string dateiname, DateTime datum)
        {
            // Any failure while building or saving is only logged with the user id and the tag
            // "IPOS". Nothing is rethrown, so the caller gets no sign that the row was not stored.
            try
            {
                var edli = new Edli
                {
                    edli_dateiname = dateiname,
                    edli_dateidatum = datum,
                    Status = ElementStatus.Neu,
                    edli_status = (byte)EdifactDateiStatus.Neu
                };
                Mapper.Speichere(serverParameter, edli);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
            }
        }

        public Edli HoleErstenDatensatzFuer(ServerParameter serverParameter, byte status)
        {
            var daten = Mapper.HoleErstenDatensatzFuer(serverParameter, status);
            // Only the first row of the mapper's result is used; an empty result yields null
            // rather than an exception.
            return daten.Count > 0 ? daten[0] : null;
        }

        #endregion
    }
}
