/*
 * Maps a PIA segment onto text columns of the current position: supplier and manufacturer article
 * numbers, the Selviro article number, the product group and its label, the assortment mark and
 * the condition group. _LiesSegment checks the tag and fills the per-segment fields _Qualifier,
 * _FeldCode and _Wert. _SpeichereSegment then finds the table entry that matches qualifier and
 * code and runs its delegate. Values are kept as strings; only the product group goes through
 * KuerzeAuf. Codes with no entry throw, and the exception is caught and logged with the server
 * user id. HS segments are accepted silently, and PV segments are logged but not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.IO;
using static GlobaleDefinitionen.Basis.Backend.LogSchreiber;
using static GlobaleDefinitionen.Prip;


namespace ElvoNex.Implementationen.WebService.PricatImport.VED
{
    public class PiaWandler : PricatSegmentWandlerBasis
    {
        #region Konstanten

        /// <summary>
        /// Every entry uses qualifier 1; a PIA segment with any other qualifier finds no entry and
        /// is logged as an error.
        /// </summary>
        private const string _PiaQualifier = "1";
        private const string _PiaLieferantenArtikelNr = "SA";
        private const string _PiaHerstellerArtikelNr = "MF";
        /// <summary>
        /// The Selviro article number and product group are taken only from the first segment that
        /// supplies them; later ones are ignored, see _ArtikelnummerIstLeer and
        /// _WarengruppeIstLeer.
        /// </summary>
        private const string _PiaSelviroArtikelNr = "SSS";
        private const string _PiaSelviroWarengruppe = "GD";
        private const string _PiaSelviroWarengruppeBez = "CG";
        private const string _PiaSelviroSortimentskennzeichen = "GB";
        private const string _PiaSelviroKonditionsgruppe = "PGC";
        private const string _PiaZolltarif = "HS";
        private const string _PiaWirdIgnoriert = "PV";

        #endregion

        #region Variablen

        /// <summary>
        /// Lookup table of qualifier, field code and store delegate; the delegates are bound to
        /// this instance and act on _Position as it is when they are called.
        /// </summary>
        private readonly IList<PiaDatenSpeicherer> _SpeichererListe;

        /// <summary>
        /// Per-segment values set by _LiesSegment and used by the store methods and the log
        /// messages; each segment overwrites them.
        /// </summary>
        private string _Qualifier;
        private string _FeldCode;
        private string _Wert;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        public PiaWandler()
        {
            _SpeichererListe = new List<PiaDatenSpeicherer>
            {
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaLieferantenArtikelNr,
                    Speicherer = _SpeichereLieferantenArtikelNr
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaHerstellerArtikelNr,
                    Speicherer = _SpeichereHerstellerArtikelNr
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaSelviroArtikelNr,
                    Speicherer = _SpeichereSelviroArtikelNr
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaSelviroWarengruppe,
                    Speicherer = _SpeichereSelviroWarengruppe
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaSelviroWarengruppeBez,
                    Speicherer = _SpeichereSelviroWarengruppeBezeichnung
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaSelviroSortimentskennzeichen,
                    Speicherer = _SpeichereSortimentskennzeichen
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaSelviroKonditionsgruppe,
                    Speicherer = _SpeichereKonditionsgruppe
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaZolltarif,
                    Speicherer = _KeinLogeintrag
                },
                new PiaDatenSpeicherer
                {
                    Qualifier = _PiaQualifier,
                    FeldCode = _PiaWirdIgnoriert,
                    Speicherer = _SchreibeLogeintrag
                }
            };
        }

        #endregion

        #region Überschriebene Methoden

        /// <summary>
        /// Überschreibt die Methode um die Implementationsabhängigen Daten aus dem 
        /// Priceartikel-Segment zu setzen.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                // A false result would end the segment without storing; the read itself reports
                // problems by throwing.
                if (!_LiesSegment())
                {
                    return;
                }
                _SpeichereSegment();
            }
            catch (Exception ex)
            {
                SchreibeLogEintrag(LogLevel.Error, ex.Message, _EdifactDaten.ServerParameter.UserId, "Pricatimport", ex);
            }
        }

        #endregion

        #region private Methoden

        private bool _LiesSegment()
        {
            var tag = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCode.Gruppe, _SegmentPositionen.PiaTypCode.Element);
            // A tag other than PIA throws and is logged through the catch, so nothing from that
            // segment is stored.
            if (!tag.Equals("PIA"))
            {
                throw new InvalidDataException("VED.PiaWandler: Segment-Typ (\"" + tag + "\") nicht \"PIA\". Keine Verarbeitung");
            }

            _Qualifier = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCodeId.Gruppe, _SegmentPositionen.PiaTypCodeId.Element);
            _FeldCode = _Segment.ErmittleWert(_SegmentPositionen.PiaFeld1Code.Gruppe, _SegmentPositionen.PiaFeld1Code.Element);
            _Wert = _Segment.ErmittleWert(_SegmentPositionen.PiaNutzwert.Gruppe, _SegmentPositionen.PiaNutzwert.Element);

            return true;
        }

        private void _SpeichereSegment()
        {
            var speichererListe = 
                _SpeichererListe.Where(x => x.Qualifier.Equals(_Qualifier) && x.FeldCode.Equals(_FeldCode));
            // Field codes are distinct within the table, so at most one entry matches.
            var speicherer = speichererListe.FirstOrDefault();

            if (speicherer == null)
            {
                throw new InvalidDataException("VED.PiaWandler: Keine Verarbeitung fuer ID \"" + _Qualifier + "\" mit Code \"" + _FeldCode + "\" implementiert");
            }

            speicherer.Speicherer();
        }

        /// <summary>
        /// Used for HS: the segment is accepted, and nothing is stored or logged.
        /// </summary>
        private void _KeinLogeintrag()
        {
            //noch keine Verarbeitung für das PIA Feld, keinen Fehler schreiben
        }

        private void _SchreibeLogeintrag()
        {
           // Unlike the catch in _LiesDieWerteAusDemSegment, this entry logs without the user id
           // and does not throw.
           SchreibeLogEintrag(LogLevel.Error,
                 "VED.PiaWandler: Keine Verarbeitung fuer ID \"" + _Qualifier + "\" mit Code \"" + _FeldCode + "\" implementiert",
                    logCategory: "Pricatimport");
        }

        private void _SpeichereLieferantenArtikelNr()
        {
            // Later SA segments overwrite earlier ones, so the last supplier number for the
            // position is kept; the same holds for the other store methods that have no emptiness
            // check.
            _Position.prip_lief_artnr = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_lief_artnr";
        }

        private void _SpeichereHerstellerArtikelNr()
        {
            _Position.prip_herst_artnr = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_herst_artnr";
        }

        private void _SpeichereSelviroArtikelNr()
        {
            // Stores only while the position's Selviro article number is empty; an empty or null
            // _Wert leaves it empty, so a later SSS segment can still fill it.
            if (!_ArtikelnummerIstLeer())
            {
                return;
            }
            _Position.prip_selviro_artnr = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_selviro_artnr";
        }

        private bool _ArtikelnummerIstLeer()
        {
            // Checks the position, not the segment, so the rule holds across all PIA segments
            // written to the same position.
            return (string.IsNullOrEmpty(_Position.prip_selviro_artnr));
        }

        private void _SpeichereSelviroWarengruppe()
        {
            if (!_WarengruppeIstLeer())
            {
                return;
            }
            // Example: with GD segments "123" and then "456", the first fills prip_wgru_selviro
            // and the check above skips the second; the stored value passes through KuerzeAuf with
            // 6.
            _Position.prip_wgru_selviro = _Wert.KuerzeAuf(6);
            _EdifactDaten.Tabellenfeld = "prip_wgru_selviro";
        }

        private bool _WarengruppeIstLeer()
        {
            return (string.IsNullOrEmpty(_Position.prip_wgru_selviro));
        }

        private void _SpeichereSelviroWarengruppeBezeichnung()
        {
            // There is no first-wins check here, so the label follows the last CG segment even
            // when the group itself was kept from an earlier GD.
            _Position.prip_wgru_selviro_bez = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_wgru_selviro_bez";
        }

        private void _SpeichereSortimentskennzeichen()
        {
            _Position.prip_sortimentskennzeichen = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_sortimentskennzeichen";
        }

        private void _SpeichereKonditionsgruppe()
        {
            _Position.prip_konditionsgruppe = _Wert;
            _EdifactDaten.Tabellenfeld = "prip_konditionsgruppe";
        }

        #endregion

        /// <summary>
        /// Table row; matching compares Qualifier and FeldCode exactly with string.Equals.
        /// </summary>
        private class PiaDatenSpeicherer
        {
            public string Qualifier;
            public string FeldCode;
            public PiaWandlerSpeicherer Speicherer;
        }
    }
}
