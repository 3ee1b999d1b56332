/*
 * Picks the handler for one PricatSort segment by its type. Most types get a fixed handler. IMD,
 * LIN and PIA are left to subclasses through abstract hooks, which must assign the shared _Wandler
 * field that Erzeuge returns. Types without a handler yield null.
 */
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using System;
using static GlobaleDefinitionen.Basis.Backend.LogSchreiber;

namespace ElvoNex.Implementationen.WebService.PricatSortImport
{
    public abstract class PricatSortSegmentWandlerFabrikBasis : ISegmentWandlerFabrik<Prsk,PricatSortPosition>
    {
        /// <summary>
        /// Written by Erzeuge and by the hooks; Erzeuge returns whatever it holds after the switch.
        /// </summary>
        protected ISegmentWandlerBasis<Prsk, PricatSortPosition> _Wandler;

        public ISegmentWandlerBasis<Prsk, PricatSortPosition> Erzeuge(
            ServerParameter serverParameter, Segment segment)
        {
            // Checked first, since segment.Typ is read right after; this exception is not caught
            // here.
            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }

            // Cleared on every call so that a type with no handler returns null instead of the
            // handler left over from the previous call.
            _Wandler = null;

            switch (segment.Typ)
            {
                case SegmentTyp.Ali:
                    _Wandler = new AliWandler();
                    break;
                case SegmentTyp.Bgm:
                    _Wandler = new BgmWandler();
                    break;
                case SegmentTyp.Cux:
                    _Wandler = new CuxWandler();
                    break;
                case SegmentTyp.Dtm:
                    _Wandler = new DtmWandler();
                    break;
                case SegmentTyp.Ftx:
                    _Wandler = new FtxWandler();
                    break;
                case SegmentTyp.Imd:
                    // The hook must set _Wandler; if it does not, the null from the reset above is
                    // returned.
                    _ErstelleImdWandler();
                    break;
                case SegmentTyp.Lin:
                    _ErstelleLinWandler();
                    break;
                case SegmentTyp.Nad:
                    _Wandler = new NadWandler();
                    break;
                case SegmentTyp.Pgi:
                    _Wandler = new PgiWandler();
                    break;
                case SegmentTyp.Pia:
                    _ErstellePiaWandler();
                    break;
                case SegmentTyp.Pri:
                    _Wandler = new PriWandler();
                    break;
                case SegmentTyp.Qty:
                    _Wandler = new QtyWandler();
                    break;
                case SegmentTyp.Rff:
                    _Wandler = new RffWandler();
                    break;
                case SegmentTyp.Tax:
                    _Wandler = new TaxWandler();
                    break;
                case SegmentTyp.Una:
                    _Wandler = new UnaWandler();
                    break;
                case SegmentTyp.Unb:
                    _Wandler = new UnbWandler();
                    break;
                case SegmentTyp.Unh:
                    _Wandler = new UnhWandler();
                    break;
                case SegmentTyp.Unt:
                    _Wandler = new UntWandler();
                    break;
                // These types are known but get no handler: null is returned without a log entry.
                case SegmentTyp.Unbekannt:
                    break;
                case SegmentTyp.Uns:
                    break; //Read Only - kein SegmentWandler
                case SegmentTyp.Mea:
                    break; //Wird nicht unterstützt
                case SegmentTyp.Moa:
                    break; //Wird nicht benötigt
                case SegmentTyp.Unz:
                    break;
                default:
                    // Only reached for types not listed above; the call reads
                    // serverParameter.UserId, so a null serverParameter fails here and nowhere
                    // else in this method.
                    SchreibeLogEintrag(LogLevel.Error, "Neues Segment : " + segment.Typ, serverParameter.UserId, "Edifact");
                    break;
            }

            return _Wandler;
        }

        /// <summary>
        /// Implementations set _Wandler; the base class calls these only for their own segment
        /// types.
        /// </summary>
        protected abstract void _ErstellePiaWandler();

        protected abstract void _ErstelleLinWandler();

        protected abstract void _ErstelleImdWandler();
    }
}
