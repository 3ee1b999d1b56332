using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.Implementationen.WebService.Implementationen;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService.CsvImport
{
    /// <summary>
    ///     Klasse, welche für das Konvertieren der CSV-Datei in das FENNEBEX-interne Format benötigt wird.
    /// </summary>
    public class CsvPripZeilenWandler : ICsvPripZeilenWandler
    {
        #region Felder

        /// <summary>
        ///     Das <see cref="KopfErsteller" />-Objekt.
        /// </summary>
        private readonly IKopfErsteller _KopfErsteller;

        /// <summary>
        ///     Das <see cref="PositionsErsteller" />-Objekt.
        /// </summary>
        private readonly IPositionsErsteller _PositionsErsteller;

        /// <summary>
        ///     Die Kunden-GLN.
        /// </summary>
        private readonly string _KundenGln;

        /// <summary>
        ///     Der Dateiname.
        /// </summary>
        private string _Dateiname;

        /// <summary>
        ///     Die <see cref="ServerParameter" />.
        /// </summary>
        private ServerParameter _ServerParameter;

        #endregion

        #region Konstruktoren

        /// <summary>
        ///     Der Konstruktor der Klasse <see cref="CsvPripZeilenWandler" />.
        /// </summary>
        public CsvPripZeilenWandler()
            : this(new KopfErsteller(), new PositionsErsteller(), "9999999999999")

        {
        }

        /// <summary>
        ///     Der Konstruktor der Klasse <see cref="CsvPripZeilenWandler" />.
        /// </summary>
        /// <param name="kopfErsteller">Das <see cref="KopfErsteller" />-Objekt.</param>
        /// <param name="positionsErsteller">Das <see cref="PositionsErsteller" />-Objekt.</param>
        /// <param name="kundenGln">Die Kunden-GLN.</param>
        public CsvPripZeilenWandler(IKopfErsteller kopfErsteller, IPositionsErsteller positionsErsteller, string kundenGln)
        {
            _KopfErsteller = kopfErsteller;
            _PositionsErsteller = positionsErsteller;
            _KundenGln = kundenGln;
        }

        #endregion

        /// <summary>
        ///     Ruft das Fehler-Objekt ab oder legt dieses fest.
        /// </summary>
        public FehlerObjekt Fehler { get; set; }

        #region ICsvFersteller Members

        /// <summary>
        ///     Wandelt die CSV-Liste in ein FENNEBEX-internes Format um.
        /// </summary>
        /// <param name="serverParameter">Die <see cref="ServerParameter" />.</param>
        /// <param name="pripListe">Die CSV-Zeilen.</param>
        /// <param name="dateiname">Der Dateiname.</param>
        /// <returns>Das FENNEBEX-interne Format.</returns>
        public IList<Pricat> WandleAus(ServerParameter serverParameter, IList<CsvPripZeile> pripListe, string dateiname)
        {
            // Parameters are checked first and also set _Dateiname and _ServerParameter, which the
            // helper methods below rely on.
            _PruefeParameter(pripListe, serverParameter, dateiname);
            IList<Pricat> pricatliste = new List<Pricat>();
            // Fehler is recreated per call, so callers must read it after WandleAus and before the
            // next call.
            Fehler = new FehlerObjekt();
            // One catalog is built per manufacturer GLN, in ascending GLN order; rows with the
            // same GLN are grouped regardless of their order in the file.
            var herstellerliste = pripListe.GroupBy(liste => liste.prip_gln_hersteller).OrderBy(herstliste => herstliste.Key);

            foreach (var herstartliste in herstellerliste)
            {
                // Rows without a manufacturer GLN are only logged as a warning and produce no
                // catalog and no error.
                if (string.IsNullOrWhiteSpace(herstartliste.Key))
                {
                    LogSchreiber.SchreibeLogEintrag(LogLevel.WARNING, string.Format(
                        "Es wurden {0} Sätze ohne Hersteller-GLN beim CSV-Import übergeben.",
                        herstartliste.Count()), serverParameter.UserId, "IPOS");
                    continue;
                }

                // The position builder keeps its result in its Positionen property, so it must be
                // read right after this call, before the next group overwrites it.
                var fehlerPruefePosition = _ErstellePositionsliste(herstartliste);
                if (fehlerPruefePosition.HatFehler())
                {
                    Fehler.AddRange(fehlerPruefePosition);
                }

                // A group whose rows yield no positions produces no catalog, even if only some
                // rows failed.
                if (_PositionsErsteller.Positionen.Any())
                {
                    pricatliste.Add(_ErstellePricatAus(herstartliste));
                }
                
            }
            return pricatliste;
        }

        private FehlerObjekt _ErstellePositionsliste(IEnumerable<CsvPripZeile> herstartliste)
        {
            var listeCsvListe = new List<CsvPripZeile>();
            listeCsvListe.AddRange(herstartliste);
            return _PositionsErsteller.ErstellePositionen(_ServerParameter, listeCsvListe);
        }

        private Pricat _ErstellePricatAus(IEnumerable<CsvPripZeile> herstartliste)
        {
            // The header is built from the first row of the group only; header fields in later
            // rows of the same manufacturer are ignored.
            var pricat = new Pricat
            {
                Kopf = _KopfErsteller.Erstelle(_ServerParameter, herstartliste.First(), _KundenGln, _Dateiname),
                Positionen = new List<Prip>(),
                Details = new List<Prim>()
            };

            foreach (var position in _PositionsErsteller.Positionen)
            {
                pricat.Positionen.Add(position);
            }

            return pricat;
        }

        /// <summary>
        ///     Die Parameter werden vor der Verwendung auf etwaige Fehler geprüft.
        /// </summary>
        /// <param name="pripListe">Die Pripzeilen.</param>
        /// <param name="serverParameter">Die Server-Parameter.</param>
        /// <param name="dateiname">Der Dateiname.</param>
        private void _PruefeParameter(IList<CsvPripZeile> pripListe, ServerParameter serverParameter, string dateiname)
        {
            if (pripListe == null)
            {
                throw new ArgumentNullException("pripListe");
            }

            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            if (string.IsNullOrWhiteSpace(dateiname))
            {
                throw new ArgumentNullException("dateiname");
            }

            // Only the bare file name without the directory is passed on to the header.
            _Dateiname = new FileInfo(dateiname).Name;
            _ServerParameter = serverParameter;
        }

        #endregion
    }
}
