using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Gemeinsamer Stand der Wandler einer Nachricht, den auch die Segmentwandler lesen und setzen.
    /// </summary>
    public abstract class EdifactWandler : IEdifactWandler
    {
        protected Segment _Segment;
        protected int _AktuellePosition;

        public event EventHandler<EdifactNachrichtVerarbeitetArgs> NachrichtVerarbeitet;

        public ServerParameter ServerParameter { get; set; }

        public string Dateiname { get; set; }

        public bool IstSabu { get; set; }

        /// <summary>Solange gesetzt, schreiben die Segmentwandler in den Kopf statt in die Position.</summary>
        public bool KopfWirdGewandelt { get; set; }

        /// <summary>Das zuletzt beschriebene Feld; manche Segmente beziehen sich darauf.</summary>
        public string Tabellenfeld { get; set; }

        /// <summary>Währung aus dem Kopf, Vorgabe für jede neue Position.</summary>
        public string Waehrung { get; set; }

        /// <summary>Steuersatz aus dem Kopf, Vorgabe für jede neue Position.</summary>
        public decimal MwStProzent { get; set; }

        /// <summary>Die im UNT gemeldete Anzahl der Segmente.</summary>
        public int AnzahlSegmente { get; set; }

        public abstract void WandleKopf(ServerParameter serverParameter, IList<Segment> segmente);

        public abstract void Wandle(ServerParameter serverParameter, Segment segment);

        protected abstract FehlerObjekt _SpeichereNachricht();

        protected abstract void _KontrolliereDieAnzahlDerSegmente();

        protected abstract void _SpeichereNachrichtUndMeldeVerarbeitungsstatus();

        protected void _PruefeUndSpeichereServerParameterUndSegmentListe(ServerParameter serverParameter, IList<Segment> segmente)
        {
            if (segmente == null)
                throw new ArgumentNullException("segmente");

            _SpeichereServerParameter(serverParameter);
        }

        protected void _PruefeUndSpeichereServerParameterUndSegment(ServerParameter serverParameter, Segment segment)
        {
            if (segment == null)
                throw new ArgumentNullException("segment");

            _SpeichereServerParameter(serverParameter);
            _Segment = segment;
        }

        protected bool _IstEsEineNeuePosition()
        {
            return _Segment.Typ == SegmentTyp.Lin;
        }

        protected bool _IstEsDasEndeDerNachricht()
        {
            return _Segment.Typ == SegmentTyp.Unt;
        }

        protected void _MeldeNachrichtVerarbeitet(object sender, EdifactNachrichtVerarbeitetArgs args)
        {
            var nachrichtVerarbeitet = NachrichtVerarbeitet;
            if (nachrichtVerarbeitet != null)
                nachrichtVerarbeitet(sender, args);
        }

        private void _SpeichereServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
                throw new ArgumentNullException("serverParameter");

            ServerParameter = serverParameter;
        }
    }
}
