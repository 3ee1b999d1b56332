/*
 * Runs one Schaufenster refresh. It fetches the article data, books it through the updater, and
 * then refreshes article keys through the Sart service. Any collected errors come back as text.
 * The fetched list passes from the fetcher straight to the updater, and all three steps receive
 * the same server parameter. Collaborators are either injected or created with their default
 * implementations.
 */
namespace ElvoNex.Implementationen.WebService
{
    using global::GlobaleDefinitionen;

    using global::Implementationen;

    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;

    using ElvoNex.Implementationen.WebService.Schaufenster;

    public class SchaufensterAbrufVerarbeiter : ISchaufensterAbrufVerarbeiter
    {
        #region private Felder

        private readonly ISchaufensterArtikeldatenAbrufer _ArtikeldatenAbrufer;

        private readonly ISchaufensterAktualisierer _SchaufensterAktualisierer;

        private readonly ISartService _SartService;

        #endregion

        #region Constructors and Destructors

        public SchaufensterAbrufVerarbeiter()
            : this(new SchaufensterArtikeldatenAbrufer(), new SchaufensterAktualisierer(), new SartImplementation())
        {
        }

        public SchaufensterAbrufVerarbeiter(
            ISchaufensterArtikeldatenAbrufer artikeldatenAbrufer,
            ISchaufensterAktualisierer schaufensterAktualisierer,
            ISartService sartService)
        {
            _ArtikeldatenAbrufer = artikeldatenAbrufer;
            _SchaufensterAktualisierer = schaufensterAktualisierer;
            _SartService = sartService;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The steps run in a fixed order, so article keys are refreshed only after the update step
        /// has finished. Nothing here catches exceptions, so a failure in any step reaches the
        /// caller.
        /// </summary>
        public string Aktualisiere(ServerParameter parameter)
        {
            var artikelListe = _ArtikeldatenAbrufer.RufeArtikelAb(parameter);
            var fehler = _SchaufensterAktualisierer.Aktualisiere(parameter, artikelListe);
            _SartService.AktualisiereArtikelSchluessel(parameter);

            // An empty string means no errors were reported; otherwise the caller gets the error
            // object's text form.
            return fehler.HatFehler() ? fehler.ToString() : string.Empty;
        }

        #endregion
    }
}
