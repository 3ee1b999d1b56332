/*
 * Streams a JSON string token by token and feeds every string token to the article builder, paired
 * with the string token seen before it. The reader reports property names and string values both
 * as strings. So a property name is remembered as the current field, and the value that follows is
 * passed with that field. When the builder sets its flag, the reader skips ahead to the end of the
 * current object. The builder both assembles and holds the resulting list. The reader is created
 * through an internal factory delegate that can be replaced.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using global::GlobaleDefinitionen;

    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;

    using ElvoNex.Implementationen.WebService.Schaufenster;

    using Newtonsoft.Json;

    public class SchaufensterArtikeldatenAusJsonErsteller : ISchaufensterArtikeldatenAusJsonErsteller
    {
        #region private Felder

        private readonly ISchaufensterArtikeldatenErsteller _SchaufensterArtikeldatenErsteller;

        internal Func<string, IJsonTextReaderAdapter> _ErstelleJsonTextReader =
            (s) => new JsonTextReaderAdapter(new StringReader(s));

        private IJsonTextReaderAdapter _JsonReader;

        private ServerParameter _ServerParameter;

        private string _AktuellesFeld;

        private string _AktuellerInhalt;

        #endregion

        #region Constructors and Destructors

        public SchaufensterArtikeldatenAusJsonErsteller()
            : this(new SchaufensterArtikeldatenErsteller())
        {
        }

        public SchaufensterArtikeldatenAusJsonErsteller(ISchaufensterArtikeldatenErsteller schaufensterArtikeldatenErsteller)
        {
            _SchaufensterArtikeldatenErsteller = schaufensterArtikeldatenErsteller;
        }

        #endregion

        #region Public Methods and Operators

        public List<SchaufensterArtikeldaten> Erstelle(ServerParameter serverParameter, string jsonString)
        {
            _BereiteAuslesenVor(serverParameter, jsonString);

            _ErstelleArtikelListe();

            return _SchaufensterArtikeldatenErsteller.ArtikelListe;
        }

        #endregion

        #region private Methoden

        private void _BereiteAuslesenVor(ServerParameter serverParameter, string jsonString)
        {
            _AktuellesFeld = string.Empty;
            _ServerParameter = serverParameter;
            // Resetting the field means the first string token is paired with an empty field name,
            // which the builder matches to no case.
            _JsonReader = _ErstelleJsonTextReader(jsonString);
            _SchaufensterArtikeldatenErsteller.Initialisiere(_ServerParameter);
        }

        private void _ErstelleArtikelListe()
        {
            while (_JsonReader.Read())
            {
                // Numbers, booleans and structural tokens have no string value and are skipped, so
                // they neither reach the builder nor become the current field.
                _AktuellerInhalt = _JsonReader.Value as string;

                if (_AktuellerInhalt != null)
                {
                    _WerteFeldUndInhaltAus();
                    // The field is upper-cased only after the call, so the builder always sees the
                    // previous token as the field name. Example: tokens "gtin" then "123" pass
                    // ("GTIN", "123"). Every string token becomes the next field, names and values
                    // alike. For instance, after "id" with a numeric value, the next property name
                    // is passed with field "ID" and starts a new article.
                    _AktuellesFeld = _AktuellerInhalt.ToUpper();
                }
            }
        }

        private void _WerteFeldUndInhaltAus()
        {
            _SchaufensterArtikeldatenErsteller.SetzeInfo(_AktuellesFeld, _AktuellerInhalt);

            if (_SchaufensterArtikeldatenErsteller.BisZumEndeLesen)
            {
                _LiesBisZumNaechstenEnde();
            }
        }

        /// <summary>
        /// The skip stops at the first EndObject token, whichever object that token closes.
        /// </summary>
        private void _LiesBisZumNaechstenEnde()
        {
            while (_JsonReader.Read())
            {
                if (_JsonReader.TokenType == JsonToken.EndObject)
                {
                    return;
                }
            }
        }

        #endregion
    }
}
