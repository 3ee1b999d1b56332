/*
 * Maps one PIA segment onto the current position _Position. It checks that the segment type is PIA
 * and reads the qualifier (_CodeId), the code (_Feld1Code) and the value (_Nutzwert) into fields.
 * It then looks the qualifier-and-code pair up in a table built in the constructor, which names
 * the store method to run. The store methods copy _Nutzwert into one prip_ column and set
 * _EdifactDaten.Tabellenfeld; two table entries only write a log line. A wrong segment type or an
 * unknown pair throws, and the catch in _LiesDieWerteAusDemSegment logs it with the user id from
 * _EdifactDaten.ServerParameter.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService.PricatImport.FUN
{
    /// <summary>
    ///     Segment: PIA Additional Product ID
    ///     Fachliche Bestimmung: Funktion: Festlegung der Arikelnummer des/der Lieferanten
    ///     oder Hersteller
    ///     --------------------------------------------------------------------------------------------------
    ///     zu Qual. 1.   Additional product ID
    ///     =SA Lieferantenartikelnummer
    ///     =GD EAS Warengruppe
    ///     =GU, =HS werden nur protokolliert
    ///     zu Qual. 2.   Additional information
    ///     =SU Manufacturer’s model   (enthält Artikelname)
    ///     =ST Style    (enthält Artikelname)
    ///     zu Qual 5 .   Product identification
    ///     =SA Lieferantenartikelnummer
    /// </summary>
    public class PiaWandler : PricatSegmentWandlerBasis
    {
        /// <summary>
        /// Qualifier values from the segment's _CodeId position; the lookup compares them as exact
        /// strings.
        /// </summary>
        private const string _PiaQualifierAdditionalInfo = "1";
        private const string _PiaQualifierProductSubscriptionId = "2";
        private const string _PiaQualifierProductId = "5";
        /// <summary>
        /// Code values from the _Feld1Code position. SA appears under two qualifiers, 1 and 5.
        /// </summary>
        private const string _PiaArticlecodeSupplier = "SA";
        private const string _PiaArticleModelSupplier = "SU";
        private const string _PiaArticleStyle = "ST";
        private const string _PiaArticleGroupcodeSector = "GD";
        private const string _PiaArticleGroupcodeSupplier = "GU";
        private const string _PiaHarmonisedCode = "HS";

        /// <summary>
        /// Dispatch table filled once per instance. Each entry is matched on CodeId plus Code.
        /// </summary>
        private readonly IList<PiaDatenSpeicherer> _SpeichererListe;
        /// <summary>
        /// Per-segment values; every call of _LiesSegment overwrites them before any store method
        /// reads them.
        /// </summary>
        private string _CodeId, _Feld1Code, _Nutzwert;

        public PiaWandler()
        {
            // The table holds seven pairs with no duplicates, so FirstOrDefault finds at most one.
            // Example: (1, SA) and (5, SA) both store the supplier article number, and (2, SU) and
            // (2, ST) both store the model.
            _SpeichererListe = new List<PiaDatenSpeicherer>
            {
                new PiaDatenSpeicherer
                {
                    // The store methods are instance methods used as delegates, so they read the
                    // fields of this same instance when they run.
                    CodeId = _PiaQualifierAdditionalInfo,
                    Code = _PiaArticlecodeSupplier,
                    Speicherer = _SpeichereLieferantenArtikelnummer
                },
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierAdditionalInfo,
                    Code = _PiaArticleGroupcodeSector,
                    Speicherer = _SpeichereEasWarengruppe
                },
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierProductSubscriptionId,
                    Code = _PiaArticleModelSupplier,
                    Speicherer = _SpeichereModell
                },
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierProductSubscriptionId,
                    Code = _PiaArticleStyle,
                    Speicherer = _SpeichereModell
                },
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierProductId,
                    Code = _PiaArticlecodeSupplier,
                    Speicherer = _SpeichereLieferantenArtikelnummer
                }
                ,
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierAdditionalInfo,
                    Code = _PiaArticleGroupcodeSupplier,
                    Speicherer = _SchreibeLogeintrag
                },
                new PiaDatenSpeicherer
                {
                    CodeId = _PiaQualifierAdditionalInfo,
                    Code = _PiaHarmonisedCode,
                    Speicherer = _SchreibeLogeintrag
                }
            };
        }

        /// <summary>
        /// Reads, then dispatches; any exception from either step is logged here and goes no
        /// further.
        /// </summary>
        protected override void _LiesDieWerteAusDemSegment()
        {
            try
            {
                // _LiesSegment returns true or throws, so _SpeichereSegment runs whenever reading
                // succeeds.
                if (_LiesSegment())
                    _SpeichereSegment();
            }
            catch (System.Exception ex)
            {
                // Unlike the IMD and QTY converters, this call passes the user id from
                // _EdifactDaten.ServerParameter as well as the exception.
                LogSchreiber.SchreibeLogEintrag(
                    LogLevel.Fehler, ex.Message, this._EdifactDaten.ServerParameter.UserId,
                    "Pricatimport", ex);
            }
        }

        private bool _LiesSegment()
        {
            string typ = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCode.Gruppe, _SegmentPositionen.PiaTypCode.Element);
            // The comparison is ordinal and case-sensitive, so "pia" is rejected. Calling Equals
            // on a null type would throw a NullReferenceException, which the same catch logs.
            if (!typ.Equals("PIA"))
                throw new InvalidDataException("FUN.PiaWandler: Segment-Typ (\"" + typ + "\") nicht \"PIA\". Keine Verarbeitung");

            // Qualifier, such as "1", "2" or "5".
            _CodeId = _Segment.ErmittleWert(_SegmentPositionen.PiaTypCodeId.Gruppe, _SegmentPositionen.PiaTypCodeId.Element);
            // Code within the qualifier, such as "SA" or "GD".
            _Feld1Code = _Segment.ErmittleWert(_SegmentPositionen.PiaFeld1Code.Gruppe,
                _SegmentPositionen.PiaFeld1Code.Element);
            // Payload that the store methods copy into _Position.
            _Nutzwert = _Segment.ErmittleWert(_SegmentPositionen.PiaNutzwert.Gruppe,
                _SegmentPositionen.PiaNutzwert.Element);

            // No path returns false; failure is signalled only by an exception.
            return true;
        }

        private void _SpeichereSegment()
        {
            // Each table entry has non-null constants, so a null _CodeId or _Feld1Code only makes
            // Equals return false, and the pair counts as unknown.
            PiaDatenSpeicherer piaDatenSpeicherer =
                _SpeichererListe.Where(x => x.CodeId.Equals(_CodeId) && x.Code.Equals(_Feld1Code)).FirstOrDefault();

            // Example: qualifier 5 with code GD has no entry, so this throws "Keine Verarbeitung
            // fuer ID "5" mit Code "GD"".
            if (piaDatenSpeicherer == null)
                throw new InvalidDataException("FUN.PiaWandler: Keine Verarbeitung fuer ID \"" + _CodeId +
                                               "\" mit Code \"" + _Feld1Code + "\" implementiert");
            else
                piaDatenSpeicherer.Speicherer();
        }

        /// <summary>
        /// Handles GU and HS: it writes the same text as the unknown-pair exception but returns
        /// normally, so nothing is stored.
        /// </summary>
        private void _SchreibeLogeintrag()
        {
            LogSchreiber.SchreibeLogEintrag(
                    LogLevel.Fehler,
                    "FUN.PiaWandler: Keine Verarbeitung fuer ID \"" + _CodeId +
                                               "\" mit Code \"" + _Feld1Code + "\" implementiert", null, "Pricatimport", null);
        }
        private void _SpeichereLieferantenArtikelnummer()
        {
            // A later PIA with (1, SA) or (5, SA) overwrites an earlier value.
            _Position.prip_lief_artnr = _Nutzwert;
            _EdifactDaten.Tabellenfeld = "prip_lief_artnr";
        }

        private void _SpeichereModell()
        {
            // Shares prip_artikelname with the IMD STE attribute, so the later segment's value
            // stays.
            _Position.prip_artikelname = _Nutzwert;
            _EdifactDaten.Tabellenfeld = "prip_artikelname";
        }

        /// <summary>
        ///     schreibt den 3-stelligen eas-Warengruppencode in die Warengruppe im Artikel (wenn noch nicht gesetzt).
        /// </summary>
        private void _SpeichereEasWarengruppe()
        {
            // The first GD segment wins; later ones return without touching the column or
            // Tabellenfeld.
            if (_WarengruppeIstLeer() == false)
                return;

            // The value is passed through KuerzeAuf(3) before it is stored.
            _Position.prip_wgru_eas = _Nutzwert.KuerzeAuf(3);
            _EdifactDaten.Tabellenfeld = "prip_wgru_eas";
        }

        /// <summary>
        /// null and "" both count as empty.
        /// </summary>
        private bool _WarengruppeIstLeer()
        {
            return string.IsNullOrEmpty(_Position.prip_wgru_eas);
        }

        /// <summary>
        /// One table row: qualifier (CodeId), code, and the parameterless store method to call.
        /// </summary>
        private class PiaDatenSpeicherer
        {
            public string Code;
            public string CodeId;
            public PiaWandlerSpeicherer Speicherer;
        }
    }
}
