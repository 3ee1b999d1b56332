/*
 * Imports one price catalog file with the .PRI extension on top of DateiImportiererBasis. When
 * _ImportiereDieAktuelleDatei runs, it logs a start entry, reads the file named by _Dateiname into
 * segment objects, and hands them to FuVerarbeiter together with the server parameters for
 * conversion and saving. The default constructor wires the concrete helpers; the other one allows
 * substitutes to be injected.
 */
using ElvoNex.GlobaleDefinitionen.Edi;
using ElvoNex.Implementationen.Edifact.Import;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Implementationen.WebService.FashionUnited.Import
{
    public class DateiImportierer : DateiImportiererBasis, IImportierer
    {
        private readonly ISegmentImportierer _SegmentImportierer;
        private readonly IFuVerarbeiter _FuVerarbeiter;

        public DateiImportierer()
            : this(new DateiBasisOperationen(), new VerzeichnisBasisOperationen(), new SegmentImportierer(), new FuVerarbeiter())
        {
        }

        public DateiImportierer(IDateiBasisOperationen dateiBasisOperationen, IVerzeichnisBasisOperationen verzeichnisBasisOperationen, ISegmentImportierer segmentImportierer, IFuVerarbeiter fuVerarbeiter)
            : base(dateiBasisOperationen, verzeichnisBasisOperationen)
        {
            _SegmentImportierer = segmentImportierer;
            _FuVerarbeiter = fuVerarbeiter;
            // Set after the base constructor has run, so it overrides whatever value the base gave
            // the inherited field.
            _Dateiendung = ".PRI";
        }

        protected override void _ImportiereDieAktuelleDatei()
        {
            LogSchreiber.SchreibeLogEintrag(LogLevel.Start, "Start : " + _Dateiname, _ServerParameter.UserId, "Pricatimport", null);
            // Segments come back in file order, and FuVerarbeiter relies on that order.
            var segmente = _SegmentImportierer.ImportiereSegmente(_Dateiname);
            _FuVerarbeiter.Verarbeite(_ServerParameter, segmente, _Dateiname);
        }
    }
}
