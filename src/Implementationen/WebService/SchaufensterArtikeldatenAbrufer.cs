/*
 * Downloads the Schaufenster article list over HTTP and turns the JSON answer into article
 * objects. After checking the parameter, RufeArtikelAb runs a fixed chain of private steps that
 * pass data through instance fields. The chain creates an empty list, builds the URI, calls it and
 * keeps the answer text, then converts the JSON. Any exception in that chain is logged and
 * swallowed, and the article count is logged afterwards either way. Because the steps share
 * fields, concurrent calls on one instance would overwrite each other's state.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    using global::GlobaleDefinitionen;

    using global::Implementationen;
    using global::Implementationen.Basisoperationen;

    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;

    using ElvoNex.Implementationen.WebService.Schaufenster;

    public class SchaufensterArtikeldatenAbrufer : ISchaufensterArtikeldatenAbrufer
    {
        #region private Felder

        private readonly IApplicationSettings _ApplicationSettings;

        private readonly IUriAufrufer _UriAufrufer;

        private readonly ISchaufensterArtikeldatenAusJsonErsteller _SchaufensterArtikeldatenAusJsonErsteller;

        private string _Uri;

        private ServerParameter _ServerParameter;

        private HttpStatusCode _Status;

        private string _SchaufensterArtikel;

        private List<SchaufensterArtikeldaten> _ArtikelListe;

        #endregion

        #region Constructors and Destructors

        public SchaufensterArtikeldatenAbrufer()
            : this(new ApplicationSettings(), new UriAufrufer(), new SchaufensterArtikeldatenAusJsonErsteller())
        {
        }

        public SchaufensterArtikeldatenAbrufer(
            IApplicationSettings applicationSettings,
            IUriAufrufer uriAufrufer,
            ISchaufensterArtikeldatenAusJsonErsteller schaufensterArtikeldatenAusJsonErsteller)
        {
            _ApplicationSettings = applicationSettings;
            _UriAufrufer = uriAufrufer;
            _SchaufensterArtikeldatenAusJsonErsteller = schaufensterArtikeldatenAusJsonErsteller;
        }

        #endregion

        #region public Methoden

        /// <summary>
        /// If parsing fails, the caller receives the empty list created in the first step rather
        /// than an exception.
        /// </summary>
        public List<SchaufensterArtikeldaten> RufeArtikelAb(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _ErstelleDieSchaufensterArtikelListe();

            return _ArtikelListe;
        }

        #endregion

        #region private Methoden

        /// <summary>
        /// A null parameter is thrown to the caller here, before the catch-and-log block. The
        /// logging there needs the stored parameter for its user id.
        /// </summary>
        private void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            _ServerParameter = serverParameter;
        }

        private void _ErstelleDieSchaufensterArtikelListe()
        {
            try
            {
                _ErmittleDieSchaufensterArtikel();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "SchaufensterAbruf");
            }

            // This runs even after a swallowed exception. _ArtikelListe is non-null here because
            // the first step of the chain creates it.
            _LoggeDieAnzahlDerSchaufensterArtikel();
        }

        private void _ErmittleDieSchaufensterArtikel()
        {
            _BereiteDieArtikelListeVor();
            _ErmittleDieVollstaendigeUri();
            _RufeDieSchaufensterArtikeldatenAb();
            _WandleDasErgebnis();
        }

        private void _BereiteDieArtikelListeVor()
        {
            _ArtikelListe = new List<SchaufensterArtikeldaten>();
        }

        private void _ErmittleDieVollstaendigeUri()
        {
            // The fixed suffix is appended unchanged. It begins with '&' and sends each filter
            // parameter with an empty value.
            _Uri = _ApplicationSettings.SchaufensterAbrufUri() + _UriParameter;
        }

        private void _RufeDieSchaufensterArtikeldatenAb()
        {
            _Status = _UriAufrufer.RufeAuf(_Uri);
            // Any status other than OK leaves the answer text empty. The next step turns that into
            // an empty list, and the status itself is not logged.
            _SchaufensterArtikel = string.Empty;

            if (_Status == HttpStatusCode.OK)
            {
                _SchaufensterArtikel = _UriAufrufer.Antwort;
            }
        }

        private void _WandleDasErgebnis()
        {
            // Empty or whitespace-only answers skip JSON parsing and yield an empty list.
            if (string.IsNullOrWhiteSpace(_SchaufensterArtikel))
            {
                _ArtikelListe = new List<SchaufensterArtikeldaten>();
                return;
            }

            _ArtikelListe = _SchaufensterArtikeldatenAusJsonErsteller.Erstelle(_ServerParameter, _SchaufensterArtikel);
        }

        private void _LoggeDieAnzahlDerSchaufensterArtikel()
        {
            var meldung = string.Format("Es wurden {0} Schaufensterartikel heruntergeladen.", _ArtikelListe.Count);
            LogSchreiber.SchreibeLogEintrag(LogLevel.Information, meldung, _ServerParameter.UserId, "SchaufensterAbruf");
        }

        #endregion

        #region private Felder

        private const string _UriParameter = "&gln=&artnr=&aa=&model=&color=&gtin=&";

        #endregion
    }
}
