/*
 * Wandle stores the segment, head, position and shared EdifactWandler state in fields and lets the
 * derived class read them in _LiesDieWerteAusDemSegment. The fields are overwritten on every call,
 * so an instance only knows the segment being converted.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Grundlage der Segmentwandler: merkt sich Segment, Kopf, Position und Wandler und liest die
    /// Werte in <see cref="_LiesDieWerteAusDemSegment"/>. Jede Ausnahme dabei wird zum Fehler des Segments.
    /// </summary>
    public abstract class SegmentWandlerBasis<TKopf, TPosition> : ISegmentWandlerBasis<TKopf, TPosition>
    {
        protected Segment _Segment;
        protected TKopf _Kopf;
        protected TPosition _Position;
        protected EdifactWandler _EdifactDaten;
        protected SegmentPositionen _SegmentPositionen = new SegmentPositionen();

        public FehlerObjekt Wandle(Segment segment, TKopf kopf, TPosition position, EdifactWandler daten)
        {
            _Segment = segment;
            _Kopf = kopf;
            _Position = position;
            _EdifactDaten = daten;

            try
            {
                _LiesDieWerteAusDemSegment();
                return new FehlerObjekt();
            }
            catch (Exception exception)
            {
                // The raw segment text is appended to the message, and an empty FehlerObjekt
                // stands for success.
                return new FehlerObjekt(exception.Message + " Segment: " + segment, exception);
            }
        }

        /// <summary>
        /// By default no segment counts as a display component, and the component list stays as it
        /// is.
        /// </summary>
        public virtual bool IstEsEineDisplayartikelKomponente(Segment segment)
        {
            return false;
        }

        public virtual IList<object> ErmittleDisplayartikelKomponente(Segment segment, IList<TPosition> positionen, IList<object> komponenten, Dictionary<string, string> eanJePosition, byte mandant)
        {
            return null;
        }

        protected abstract void _LiesDieWerteAusDemSegment();
    }
}
