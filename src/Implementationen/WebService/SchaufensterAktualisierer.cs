/*
 * Books fetched Schaufenster articles into the data layer. Each article is converted into booking
 * parameters, one per EAN, and each parameter is executed. The booking errors of all executions
 * are merged into a single error object. A reported booking error does not stop the loop, so later
 * articles and parameters are still executed.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System.Collections.Generic;

    using global::GlobaleDefinitionen;

    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;

    using ElvoNex.Datenzugriff.WebService;
    using ElvoNex.Implementationen.WebService.Schaufenster;

    public class SchaufensterAktualisierer : ISchaufensterAktualisierer
    {
        private readonly ISchaufensterArtikelWandler _SchaufensterArtikelWandler;

        private readonly ElvoNex.Datenzugriff.WebService.IAusfuehrerSchaufensterAktualisierer _AusfuehrerSchaufensterAktualisierer;

        public SchaufensterAktualisierer()
            : this(new SchaufensterArtikelWandler(), new ElvoNex.Datenzugriff.WebService.AusfuehrerSchaufensterAktualisierer())
        {
        }

        public SchaufensterAktualisierer(ISchaufensterArtikelWandler schaufensterArtikelWandler, ElvoNex.Datenzugriff.WebService.IAusfuehrerSchaufensterAktualisierer ausfuehrerSchaufensterAktualisierer)
        {
            _SchaufensterArtikelWandler = schaufensterArtikelWandler;
            _AusfuehrerSchaufensterAktualisierer = ausfuehrerSchaufensterAktualisierer;
        }

        /// <summary>
        /// Returns a fresh error object on every call, so errors from earlier runs never leak into
        /// the result.
        /// </summary>
        public FehlerObjekt Aktualisiere(ServerParameter parameter, IList<SchaufensterArtikeldaten> artikeldaten)
        {
            var fehlerObjekt = new FehlerObjekt();

            // A null list is treated like an empty one and yields an error object with no errors.
            if (artikeldaten == null)
            {
                return fehlerObjekt;
            }

            foreach (var artikel in artikeldaten)
            {
                fehlerObjekt.AddRange(_Aktualisiere(parameter, artikel));
            }

            return fehlerObjekt;
        }

        /// <summary>
        /// Collects the errors for one article. An article without EANs produces no booking
        /// parameters, and so no errors.
        /// </summary>
        private FehlerObjekt _Aktualisiere(ServerParameter parameter, SchaufensterArtikeldaten artikel)
        {
            var fehlerObjekt = new FehlerObjekt();
            var buchungsparameter = _SchaufensterArtikelWandler.Wandle(artikel);

            foreach (var parameterObjekt in buchungsparameter)
            {
                // Only the Buchungsfehler of each execution result are kept. Example: two EANs
                // whose executions each report one error add two errors for this article.
                fehlerObjekt.AddRange(_AusfuehrerSchaufensterAktualisierer.Execute(parameter, parameterObjekt).Buchungsfehler);
            }

            return fehlerObjekt;
        }
    }
}
