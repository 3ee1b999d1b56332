/*
 * Chooses the handler for one EDIFACT segment by its type. Most types get a fixed handler class.
 * For QTY, ALI, IMD and PIA a derived factory must supply the handler through abstract hooks. DTM,
 * PGI and RFF use virtual hooks with defaults that a derived factory may replace. Each call to
 * Erzeuge overwrites the shared _Wandler field and returns it.
 */
using System;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Implementationen.WebService.PricatImport;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.PricatImport
{
    public abstract class PricatSegmentWandlerFabrikBasis : ISegmentWandlerFabrik<Prik, Prip>
    {
        /// <summary>
        /// Holds only the handler built by the most recent Erzeuge call.
        /// </summary>
        protected ISegmentWandlerBasis<Prik,Prip> _Wandler;

        #region MembersFromSegmentWandlerFabrikDE

        /// <summary>
        /// A null segment throws ArgumentNullException. For other segments the result is the new
        /// handler, or null when the type has no handler.
        /// </summary>
        public virtual ISegmentWandlerBasis<Prik, Prip> Erzeuge(ServerParameter serverParameter, Segment segment)
        {
            if (segment == null)
                throw new ArgumentNullException("segment");

            // Resetting here ensures that a type without a handler returns null instead of the
            // handler from the previous call.
            _Wandler = null;

            switch (segment.Typ)
            {
                case SegmentTyp.Pri:
                    _Wandler      = new PriWandler();
                    break;

                case SegmentTyp.Tax:
                    _Wandler      = new TaxWandler();
                    break;
                
				case SegmentTyp.Cux:
                    _Wandler      = new CuxWandler();
                    break;

                case SegmentTyp.Lin:
                    _Wandler      = new LinWandler();
                    break;

                case SegmentTyp.Dtm: // DTM
                    _Wandler      = _ErzeugeDtmWandler();
                    break;

                case SegmentTyp.Ali: // ALI
                    _Wandler      = _ErzeugeAliWandler();
                    break;

                case SegmentTyp.Ftx: // FTX
                    _Wandler      = new FtxWandler();
                    break;

                case SegmentTyp.Nad: // NAD
                    _Wandler      = new NadWandler();
                    break;

                case SegmentTyp.Qty: // QTY
                    _Wandler      = _ErzeugeQtyWandler();
                    break;

                case SegmentTyp.Unh: // UNH
                    _Wandler      = new UnhWandler();
                    break;

                case SegmentTyp.Bgm: // BGM
                    _Wandler      = new BgmWandler();
                    break;

                case SegmentTyp.Imd: // IMD
                    _Wandler      = _ErzeugeImdWandler();
                    break;

                case SegmentTyp.Pia: // PIA
                    _Wandler      = _ErzeugePiaWandler();
                    break;

                case SegmentTyp.Unb: // UNB
                    _Wandler      = new UnbWandler();
                    break;

                case SegmentTyp.Unt: // UNT
                    _Wandler      = new UntWandler();
                    break;

                case SegmentTyp.Unz: // UNZ
                    _Wandler      = new UnzWandler();
                    break;
                    
                case SegmentTyp.Pgi: // PGI
                    _Wandler      = _ErzeugePgiWandler();
                    break;

                // Segments already classed as unknown return null without a log entry. Unlisted
                // enum values go to the default case, which logs a warning.
                case SegmentTyp.UnknownSegment:
                    break;

                case SegmentTyp.Una:
                    _Wandler      = new UnaWandler();
                    break;

                case SegmentTyp.Rff:
                    _Wandler      = _ErzeugeRffWandler();
                    break;

                default:
                    LogSchreiber.SchreibeLogEintrag(LogLevel.Warnung, "Neues Segment : " + segment.Typ, serverParameter.UserId, "Edifact", null);
                    break;
            }

            return _Wandler;
        }

        #endregion
        /// <summary>
        /// A derived factory must implement these four, so each variant decides its own QTY, ALI,
        /// IMD and PIA handling.
        /// </summary>
        protected abstract PricatSegmentWandlerBasis _ErzeugeQtyWandler();
        protected abstract PricatSegmentWandlerBasis _ErzeugeAliWandler();
        protected abstract PricatSegmentWandlerBasis _ErzeugeImdWandler();
        protected abstract PricatSegmentWandlerBasis _ErzeugePiaWandler();
        protected virtual PricatSegmentWandlerBasis _ErzeugeDtmWandler()
        {
            return new DtmWandler();
        }
        protected virtual PricatSegmentWandlerBasis _ErzeugePgiWandler()
        {
            return new PgiWandler();
        }
        protected virtual PricatSegmentWandlerBasis _ErzeugeRffWandler()
        {
            return new RffWandler();
        }
    }
}
