/*
 * Builds Schaufenster article objects from a sequence of (field, value) pairs. An ID field starts
 * a new article and appends it to the list, and later pairs fill that article until the next ID.
 * GTIN values accumulate in the article's EAN list, and ERRMSG values are logged as errors. After
 * GTIN or ERRMSG, BisZumEndeLesen tells the caller to skip to the end of the current object, and
 * every other pair clears it. Initialisiere has to run first: it creates the list and supplies the
 * user id for logging. Without it, ArtikelListe stays null and no articles are collected.
 */
namespace ElvoNex.Implementationen.WebService
{
    using System.Collections.Generic;

    using global::GlobaleDefinitionen;
    using global::GlobaleDefinitionen.Extensions;

    using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;

    using ElvoNex.Implementationen.WebService.Schaufenster;

    public class SchaufensterArtikeldatenErsteller : ISchaufensterArtikeldatenErsteller
    {
        private ServerParameter _ServerParameter;

        private List<SchaufensterArtikeldaten> _ArtikelListe;

        private SchaufensterArtikeldaten _AktuellerArtikel;

        private bool _BisZumEndeLesen;

        #region Properties-Implementations

        public List<SchaufensterArtikeldaten> ArtikelListe
        {
            get { return _ArtikelListe; }
        }

        public bool BisZumEndeLesen
        {
            get { return _BisZumEndeLesen; }
        }

        #endregion

        #region Public Methods and Operators

        public void Initialisiere(ServerParameter serverParameter)
        {
            _ServerParameter = serverParameter;
            _ArtikelListe = new List<SchaufensterArtikeldaten>();
        }

        public void SetzeInfo(string feld, string inhalt)
        {
            _WerteFeldUndInhaltAus(feld, inhalt);
        }

        #endregion

        private void _WerteFeldUndInhaltAus(string feld, string inhalt)
        {
            // The flag is reset on every pair, so it only reflects the latest pair.
            _BisZumEndeLesen = false;

            // Matching is exact and case-sensitive, and any field not listed is ignored.
            switch (feld)
            {
                // The value of ID is not stored; only the field name triggers a new article.
                case "ID":
                    _LegeNeuenArtikelAn();
                    break;
                case "GTIN":
                    _LegeNeueEanAn(inhalt);
                    break;
                case "PRODUCERITEMNUMBER":
                    _SetzeArtikelnummer(inhalt);
                    break;
                case "PRODUCERGLN":
                    _SetzeGln(inhalt);
                    break;
                case "NAME":
                    _SetzeModell(inhalt);
                    break;
                case "PRODUCERVARIATION":
                    _SetzeAusfuehrung(inhalt);
                    break;
                case "COLOUR":
                    _SetzeFarbe(inhalt);
                    break;
                case "ERRMSG":
                    _LoggeDieFehlermeldung(inhalt);
                    break;
            }
        }

        /// <summary>
        /// This and the other setters drop values that arrive before the first ID, because no
        /// current article exists yet.
        /// </summary>
        private void _SetzeArtikelnummer(string inhalt)
        {
            if (_AktuellerArtikel != null)
            {
                _AktuellerArtikel.Artikelnummer = inhalt;
            }
        }

        private void _LegeNeuenArtikelAn()
        {
            _AktuellerArtikel = new SchaufensterArtikeldaten
                                    {
                                        EanListe =
                                            new List<string
                                            >()
                                    };

            // Without Initialisiere the article is still created and filled but never collected.
            if (_ArtikelListe != null)
            {
                _ArtikelListe.Add(_AktuellerArtikel);
            }
        }

        private void _LegeNeueEanAn(string inhalt)
        {
            if (_AktuellerArtikel != null && _AktuellerArtikel.EanListe != null)
            {
                _AktuellerArtikel.EanListe.Add(inhalt);
            }

            // The flag is set even when no EAN was added. As a result, fields that follow a GTIN
            // in the same object, such as a later NAME, are skipped by the caller.
            _BisZumEndeLesen = true;
        }

        private void _SetzeAusfuehrung(string inhalt)
        {
            if (_AktuellerArtikel != null)
            {
                // Ausfuehrung is the only value passed through KuerzeAuf, with the limit 10.
                // inhalt is never null here because the caller only forwards string tokens.
                _AktuellerArtikel.Ausfuehrung = inhalt.KuerzeAuf(10);
            }
        }

        private void _SetzeFarbe(string inhalt)
        {
            if (_AktuellerArtikel != null)
            {
                _AktuellerArtikel.Farbe = inhalt;
            }
        }

        private void _SetzeGln(string inhalt)
        {
            if (_AktuellerArtikel != null)
            {
                _AktuellerArtikel.Gln = inhalt;
            }
        }

        private void _SetzeModell(string inhalt)
        {
            if (_AktuellerArtikel != null)
            {
                _AktuellerArtikel.Modell = inhalt;
            }
        }

        private void _LoggeDieFehlermeldung(string inhalt)
        {
            // A blank message or a missing server parameter skips logging, but the skip flag is
            // still set.
            if (!string.IsNullOrWhiteSpace(inhalt) && _ServerParameter != null)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, inhalt, _ServerParameter.UserId, "SchaufensterAbruf");
            }

            _BisZumEndeLesen = true;
        }
    }
}
