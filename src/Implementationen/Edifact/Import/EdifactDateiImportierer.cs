/*
 * Reads one EDIFACT file as ISO-8859-1 and splits it with EdifactZerleger. It then picks a
 * converter key from the file's content and file name and asks the factory for that converter. The
 * messages are fed to the converter head first, then segment by segment. Failures the converter
 * reports through NachrichtVerarbeitet are gathered in _Fehler and thrown only after the last
 * message, so one failed message does not stop the ones after it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ElvoNex.GlobaleDefinitionen.Edi;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Implementationen;

namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Importiert eine EDIFACT-Datei: zerlegt sie in Segmente, wählt den Wandler nach ihrem Inhalt
    /// (<see cref="EdifactWandlerSchluessel"/>) und gibt ihm je Nachricht die Kopfsegmente bis vor das
    /// erste LIN, samt UNA und UNB, und danach jedes Segment bis UNT. Eine Datei, die sich nicht
    /// lesen oder zuordnen lässt oder deren Nachricht einen Fehler meldet, wirft.
    /// </summary>
    public class EdifactDateiImportierer : DateiImportiererBasis, IEdifactDateiImportierer
    {
        private readonly IFabrik _Fabrik;
        /// <summary>
        /// Created anew for every imported file, so errors of an earlier file never reach the next
        /// one.
        /// </summary>
        private FehlerObjekt _Fehler;

        public EdifactDateiImportierer()
            : this(new DateiBasisOperationen(), new VerzeichnisBasisOperationen(), new WebServiceFabrik())
        {
        }

        public EdifactDateiImportierer(IDateiBasisOperationen dateiBasisOperationen, IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IFabrik fabrik)
            : base(dateiBasisOperationen, verzeichnisBasisOperationen)
        {
            _Fabrik = fabrik;
        }

        public bool IstSabu { get; set; }

        protected override void _ImportiereDieAktuelleDatei()
        {
            // UNOA, UNOB and UNOC are all within ISO 8859-1.
            var segmente = EdifactZerleger.Zerlege(File.ReadAllText(_Dateiname, Encoding.GetEncoding("ISO-8859-1")));
            string dateiname = Path.GetFileName(_Dateiname);
            string schluessel = EdifactWandlerSchluessel.Ermittle(segmente, dateiname);

            var wandler = _Fabrik.Erzeuge<IEdifactWandler>(schluessel);
            if (wandler == null)
                throw new InvalidDataException("Kein Wandler für " + schluessel + ": " + dateiname);

            wandler.Dateiname = dateiname;
            wandler.IstSabu = IstSabu;
            _Fehler = new FehlerObjekt();
            wandler.NachrichtVerarbeitet += _MerkeFehler;

            _WandleDieNachrichten(wandler, segmente);

            if (_Fehler.HatFehler())
                throw new InvalidDataException("Fehler beim Wandeln von " + dateiname + ": " + _Fehler);
        }

        private void _WandleDieNachrichten(IEdifactWandler wandler, IList<Segment> segmente)
        {
            // Everything before the first UNH, for example UNA and UNB, is copied in front of each
            // message head.
            var austauschKopf = segmente.TakeWhile(s => s.Typ != SegmentTyp.Unh).ToList();
            List<Segment> kopf = null;
            bool inNachricht = false;

            foreach (var segment in segmente.Skip(austauschKopf.Count))
            {
                if (segment.Typ == SegmentTyp.Unh)
                {
                    // A second UNH while a message is still open means that message's UNT is
                    // missing.
                    if (inNachricht)
                        throw new InvalidDataException("Nachricht ohne UNT vor: " + segment);

                    kopf = new List<Segment>(austauschKopf) { segment };
                    inNachricht = true;
                }
                else if (!inNachricht)
                {
                    // UNZ and anything else between messages belong to no message.
                    continue;
                }
                else if (kopf != null && segment.Typ != SegmentTyp.Lin && segment.Typ != SegmentTyp.Unt)
                {
                    // Head segments pile up until the first LIN or UNT of the message.
                    kopf.Add(segment);
                }
                else
                {
                    // The head goes out exactly once per message: right before its first LIN, or
                    // before UNT when the message has no LIN. Later segments find kopf null and
                    // skip this.
                    if (kopf != null)
                        wandler.WandleKopf(_ServerParameter, kopf);
                    kopf = null;
                    wandler.Wandle(_ServerParameter, segment);
                    // Only UNT closes the message, and what follows until the next UNH is skipped.
                    inNachricht = segment.Typ != SegmentTyp.Unt;
                }
            }

            // Throws when the last message lacks UNT, or when there is no UNH at all: an empty
            // file gives 0 == 0, and a file of only UNA and UNB gives 2 == 2.
            if (inNachricht || austauschKopf.Count == segmente.Count)
                throw new InvalidDataException("Unvollständiger EDIFACT-Austausch: " + _Dateiname);
        }

        private void _MerkeFehler(object sender, EdifactNachrichtVerarbeitetArgs args)
        {
            // Successful messages add nothing to the collected errors.
            if (!args.Erfolgreich)
                _Fehler.AddRange(args.Fehler);
        }
    }
}
