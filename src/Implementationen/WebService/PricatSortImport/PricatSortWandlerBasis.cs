/*
 * Builds a PricatSort object from the segments of one EDIFACT price catalogue message and saves it
 * through the injected service. WandleKopf resets the per-message state, creates an empty
 * PricatSort through a replaceable delegate and replays the header segments through Wandle. Each
 * later segment comes through Wandle on its own. Wandle gets a converter from the factory, opens a
 * new sortiment or sortiment position on LIN segments, and hands the segment to the converter with
 * the header and the latest sortiment. At the end of the message the segment count is checked, the
 * result is saved once and reported, and all errors are gathered in one shared error object.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Edi;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    /// <summary>
    /// Macht das Wandeln von Pricat-Nachrichten zu einem GlobaleDefinitionen.PricatSort-objekt
    /// und fügt alle Pricat-Teile zusammen.
    /// </summary>
    public abstract class PricatSortWandlerBasis : EdifactWandler
    {
        #region Felder

        /// <summary>
        /// The message being built; created anew in each WandleKopf call and filled segment by
        /// segment.
        /// </summary>
        protected PricatSort _PricatSort;
        protected IPricatSortService _Service;
        protected string _Format;
        /// <summary>
        /// Number of sortiments opened so far; because keys start at 1, sortiment n sits at index
        /// n-1 of _PricatSort.Positionen.
        /// </summary>
        private int _AktuellesSortiment;
        /// <summary>
        /// Key of the last position in the current sortiment; reset to 0 whenever a new sortiment
        /// is opened.
        /// </summary>
        private byte _AktuelleSortimentsPosition;
        /// <summary>
        /// Set after the first save, so a second end of message cannot save the same PricatSort
        /// again.
        /// </summary>
        private bool _PricatSortWurdeGespeichert;

        #region Fehlerbehandlung
        /// <summary>
        /// Die Anzahl der bisher gelesenen Segmente für diese Nachricht.
        /// </summary>
        internal int _AktuellesSegment;
        #endregion

        #region SegmentWandler
        /// <summary>
        /// Returns the converter for a segment; it may return null or throw, and both cases are
        /// recorded as errors instead of stopping the message.
        /// </summary>
        protected ISegmentWandlerFabrik<Prsk, PricatSortPosition> _SegmentWandlerFabrik;
        /// <summary>
        /// SegmentWandler fur das aktuelle Segment.
        /// Immer noetig, wenn ein Segment zu wandeln ist.
        /// </summary>
        protected ISegmentWandlerBasis<Prsk, PricatSortPosition> _Wandler;
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Delegate, mit dem der Implementierer einen Pricat erzeugen kann.
        /// </summary>
        internal Func<PricatSort> _ErzeugeLeerenPricatSort;
        #endregion

        #region Felder

        /// <summary>
        /// Collects the errors of the current message; a fresh object is created in the constructor
        /// and in each WandleKopf call, and its HatFehler decides whether the final report is
        /// successful.
        /// </summary>
        internal FehlerObjekt _FehlerObjekt;
        /// <summary>
        /// Gives the group and element of the LIN value that tells a sortiment apart from a
        /// sortiment position.
        /// </summary>
        private readonly SegmentPositionen _SegmentPositionen;

        public PricatSort PricatSort
        {
            get { return _PricatSort; }
        }
        #endregion

        #region Methoden

        protected override FehlerObjekt _SpeichereNachricht()
        {
            // The service's error object is returned, and the caller merges it into the message
            // errors.
            return _Service.Speichere(ServerParameter, _PricatSort);
        }

        #endregion

        #region Konstruktoren

        protected PricatSortWandlerBasis(ISegmentWandlerFabrik<Prsk, PricatSortPosition> segmentWandlerFabrik, IPricatSortService service)
        {
            // Created first so that _HaengeFehlerAn has a target even before WandleKopf is called.
            _ErzeugeFehlerObjekt();

            // Default factory for the empty PricatSort; because the field is internal, it can be
            // swapped for another.
            _ErzeugeLeerenPricatSort = _ErzeugeNeuenPricat;

            _SegmentWandlerFabrik = segmentWandlerFabrik;
            _Service = service;

            _SegmentPositionen = new SegmentPositionen();
        }
        #endregion

        #region EdifactWandler-Methoden

        public override void WandleKopf(ServerParameter serverParameter, IList<Segment> segmente)
        {
            _PruefeUndSpeichereServerParameterUndSegmentListe(serverParameter, segmente);
            // The reset has to happen before the header segments are replayed; otherwise counters
            // and errors of the previous message would carry over.
            _SetzePropertiesFuerEineNeuenPricatZurueck();
            // Created only after ServerParameter is stored, because the default factory reads
            // Mandant and Editor from it.
            _PricatSort = _ErzeugeLeerenPricatSort();
            _LiesAlleBisherigenSegmenteAus(segmente);
            // Runs after the replay, because only then is the sales country from the header set.
            _PruefeVerkaufsland();
        }

        private void _PruefeVerkaufsland()
        {
            // The check is skipped when the message has no sales country or when no country codes
            // are configured.
            if (string.IsNullOrEmpty(_PricatSort.Kopf.prsk_verkaufsland))
            {
                return;
            }

            if (string.IsNullOrEmpty(Anwendungsdaten.Laenderkennzeichen))
            {
                return;
            }

            // A substring check on the configured codes: with Laenderkennzeichen "DE,AT", a sales
            // country "at" becomes "AT" and passes.
            if (!Anwendungsdaten.Laenderkennzeichen.Contains(_PricatSort.Kopf.prsk_verkaufsland.ToUpper()))
            {
                // The failure is recorded with the message's errors, so the report at the end of
                // the message is not successful.
                _HaengeFehlerAn(new FehlerObjekt(string.Format("Fehler in Katatog {0} : Verkaufsland {1} wird nicht unterstütz.", _PricatSort.Kopf.prsk_dateiname, _PricatSort.Kopf.prsk_verkaufsland)));
            }
        }

        public override void Wandle(ServerParameter serverParameter, Segment segment)
        {
            _PruefeUndSpeichereServerParameterUndSegment(serverParameter, segment);
            // The counter is raised first, so a segment that fails to convert still counts towards
            // the UNT check.
            _ErhoeheDenZaehlerDerSegmente();
            _ErzeugeDenPassendenWandler();

            // The sortiment or position is opened before converting, so the converter of this LIN
            // segment already finds the new entry as the last one.
            if (_IstEsEinNeuesSortiment())
            {
                _LegeEinNeuesSortimentAn();
            }

            if (_IstEsEineNeueSortimentsPosition())
            {
                _LegeEineNeueSortimentsPositionAn();
            }

            _WandleDasAktuelleSegment();

            // Everything below runs only once the end of the message is reached.
            if (!_IstEsDasEndeDerNachricht()) return;

            _AkualisiereSortimentsPositionen(_PricatSort.Positionen);

            _KontrolliereDieAnzahlDerSegmente();
            _SpeichereNachrichtUndMeldeVerarbeitungsstatus();
        }

        /// <summary>
        /// Does nothing by default; derived classes can override it to adjust all sortiments after
        /// the last segment, before the count check and the save.
        /// </summary>
        protected virtual void _AkualisiereSortimentsPositionen(IList<PricatSortPosition> pricatSortPositionen)
        {
            
        }

        #endregion

        private void _ErzeugeFehlerObjekt()
        {
            _FehlerObjekt = new FehlerObjekt();
        }

        private PricatSort _ErzeugeNeuenPricat()
        {
            // Reads _Format, Dateiname and ServerParameter, so it must run only after WandleKopf
            // has stored the server parameters.
            return new PricatSort
            {
                Kopf = new Prsk
                {
                    Status = ElementStatus.Neu,
                    prsk_format = _Format,
                    prsk_dateiname = Dateiname,
                    prsk_mandant = ServerParameter.Mandant,
                    prsk_editor = ServerParameter.Editor
                },
                Positionen = new List<PricatSortPosition>()
            };
        }

        private void _SetzePropertiesFuerEineNeuenPricatZurueck()
        {
            // Sortiment and position numbering starts again at 1 for each message.
            _AktuellesSortiment = 0;
            _AktuelleSortimentsPosition = 0;
            _AktuellesSegment = 0;
            _PricatSortWurdeGespeichert = false;
            _ErzeugeFehlerObjekt();
        }

        private void _ErhoeheDenZaehlerDerSegmente()
        {
            // UNA and UNB are left out of the count; all other segments since the last reset are
            // counted, header segments included.
            if (_Segment.Typ == SegmentTyp.UNA || _Segment.Typ == SegmentTyp.UNB) return;
            _AktuellesSegment++;
        }

        protected override void _KontrolliereDieAnzahlDerSegmente()
        {
            // Only the UNT segment triggers the check. For example, if UNT reports 5 but 4
            // segments were counted, the error reads "gemeldet 5, gezählt 4".
            if (_Segment.Typ != SegmentTyp.UNT ||
                _AktuellesSegment == AnzahlSegmente) return;

            var fehlerMeldung = string.Format("Anzahl der Segmente ist fehlerhaft. (gemeldet {0}, gezählt {1})",
                AnzahlSegmente,
                _AktuellesSegment);
            _HaengeFehlerAn(
                new FehlerObjekt(
                    new List<Fehler>
                    {
                        new Fehler{
                            Fehlermeldung = fehlerMeldung
                        }
                    }
                )
            );
        }

        /// <summary>
        /// Es gibt eine Reihe von Segmenten, die zum Kopfsegment der Nachricht gehoeren.
        /// Diese Segment gehoeren aber nicht zur Pricat-Klasse danach.
        /// Daher muessen sie hier im Vorhinein eingelesen werden.
        /// </summary>
        /// <param name="segmente"></param>
        private void _LiesAlleBisherigenSegmenteAus(IEnumerable<Segment> segmente)
        {
            // The flag is true only while the header segments are replayed and is reset
            // afterwards.
            KopfWirdGewandelt = true;
            foreach (var segment in segmente)
            {
                // Header segments take the full Wandle path, so they are counted and converted
                // like any other segment.
                Wandle(ServerParameter, segment);
            }
            _PruefeUndErsetzeKatalogNr();
            KopfWirdGewandelt = false;
        }

        private void _PruefeUndErsetzeKatalogNr()
        {
            // Only a null catalogue number is replaced by the document number; an empty string is
            // kept.
            if (_PricatSort.Kopf.prsk_katalognr == null)
            {
                _PricatSort.Kopf.prsk_katalognr = _PricatSort.Kopf.prsk_dokumentennummer;
            }
        }
        
        /// <summary>
        /// Für das aktuelle Segment wird ein Wandler benötigt.
        /// Dieser wird jetzt bestimmt.
        /// </summary>
        private void _ErzeugeDenPassendenWandler()
        {
            try
            {
                _Wandler = _SegmentWandlerFabrik.Erzeuge(ServerParameter, _Segment);

                // A null converter is recorded as an error, and _WandleDasAktuelleSegment then
                // skips the segment.
                if (_Wandler == null)
                {
                    _HaengeFehlerAn(
                        new FehlerObjekt(
                            new List<Fehler>{
                                 new Fehler{
                                    Fehlermeldung = "Wandler von Typ (" + _Segment.Typ + ") kann fuer \"" + _Segment +"\" nicht erzeugt werden."
                                }
                            }
                        )
                    );
                }
            }
            catch (Exception fehler)
            {
                // Cleared so that the converter of the previous segment is not used for this one.
                _Wandler = null;
                _HaengeFehlerAn(
                    new FehlerObjekt(
                        new List<Fehler>{
                             new Fehler{
                                Fehlermeldung = fehler.Message + " " + _Segment.Typ
                            }
                        }
                    )
                );
            }
        }

        private bool _IstEsEinNeuesSortiment()
        {
            return _Segment.Typ == SegmentTyp.LIN && _IstEsEineSortimentsEan();
        }

        private bool _IstEsEineSortimentsEan()
        {
            var istSortimentsEan = _Segment.ErmittleWert(_SegmentPositionen.LinSortimentOderPosition.Gruppe, _SegmentPositionen.LinSortimentOderPosition.Element);
            // Any value other than "1", including a missing one, means a new sortiment; "1" means
            // a position within the current sortiment.
            return string.IsNullOrEmpty(istSortimentsEan) || istSortimentsEan != "1";
        }

        private bool _IstEsEineNeueSortimentsPosition()
        {
            // The exact opposite of _IstEsEinNeuesSortiment, so each LIN segment opens either a
            // sortiment or a position, never both.
            return _Segment.Typ == SegmentTyp.LIN && !_IstEsEineSortimentsEan();
        }

        private void _LegeEinNeuesSortimentAn()
        {
            // Positions of the new sortiment are numbered from 1 again.
            _AktuelleSortimentsPosition = 0;
            _PricatSort.Positionen.Add(new PricatSortPosition
            {
                Sortiment = new Prss
                {
                    prss_mandant = ServerParameter.Mandant,
                    prss_key_prss = ++_AktuellesSortiment,
                    prss_ek_waer = Waehrung,
                    Status = ElementStatus.Neu,
                    prss_editor = ServerParameter.Editor
                },
                Positionen = new List<Prsp>()
            });
        }

        private void _LegeEineNeueSortimentsPositionAn()
        {
            // Expects a sortiment LIN before the first position LIN. For example, with
            // _AktuellesSortiment 2 the position goes into index 1 and gets prsp_key_prss 2.
            var positionsliste = _PricatSort.Positionen[_AktuellesSortiment - 1].Positionen;
            positionsliste.Add(new Prsp
            {
                prsp_mandant = ServerParameter.Mandant,
                prsp_key_prss = _AktuellesSortiment,
                prsp_key_prsp = ++_AktuelleSortimentsPosition,
                prsp_ek_waer = Waehrung,
                Status = ElementStatus.Neu,
                prsp_editor = ServerParameter.Editor
            }
            );
        }

        private void _WandleDasAktuelleSegment()
        {
            // Covers a call to Wandle without a prior WandleKopf.
            if (_PricatSort == null)
            {
                _PricatSort = _ErzeugeLeerenPricatSort();
            }

            if (_PricatSort == null || _Wandler == null) return;

            // The converter gets the header and the last sortiment, or null if none has been
            // opened yet; the errors it returns are merged.
            _HaengeFehlerAn(
                _Wandler.Wandle(
                    _Segment,
                    _PricatSort.Kopf,
                    _PricatSort.Positionen.Count > 0
                        ? _PricatSort.Positionen[_PricatSort.Positionen.Count - 1]
                        : null, this
                )
            );
        }

        protected override void _SpeichereNachrichtUndMeldeVerarbeitungsstatus()
        {
            // A repeated save is refused and recorded as an error, but the status is still
            // reported.
            if (_PricatSortWurdeGespeichert)
            {
                _HaengeFehlerAn(
                    new FehlerObjekt(
                        new List<Fehler>
                        {
                            new Fehler
                            {
                                Fehlermeldung = "PricatSort wurde bereits gespeichert. Erneutes Speichern wurde unterbunden."
                            }
                        }
                    )
                );
            }
            else
            {
                _HaengeFehlerAn(_SpeichereNachricht());
                // Set even when the save returned errors, so a failed save is not tried again.
                _PricatSortWurdeGespeichert = true;
            }
            // Success means that no error at all was gathered for the message, not only during the
            // save.
            _MeldeNachrichtVerarbeitet(this, new EdifactNachrichtVerarbeitetArgs
            {
                Erfolgreich = !_FehlerObjekt.HatFehler(),
                Fehler = _FehlerObjekt
            });
        }

        private void _HaengeFehlerAn(FehlerObjekt fehlerObjekt)
        {
            // Null objects and objects without errors are ignored, so callers can pass results on
            // unchecked.
            if (fehlerObjekt != null && fehlerObjekt.HatFehler())
            {
                _FehlerObjekt.AddRange(fehlerObjekt);
            }
        }
    }
}
