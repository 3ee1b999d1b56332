/*
 * Builds the list of images to transfer: HoleBildListe fills a fresh list first from Wart image
 * names, then from Waka image names, both filtered by edit date and a non-null image name, and
 * lets the path preparer adjust the whole list before returning it. The list lives in a field
 * shared by the private helpers, so one call must finish before the next begins, and each call
 * starts over with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Implementationen.WebService
{
    public class BildnamenListenErsteller : IBildnamenListenErsteller
    {
        private readonly IWartService _WartImplementation;
        private IList<WsBild> _BildListe;
        private readonly IWakaService _WakaImplementation;
        private readonly IBildpfadAufbereiter _BildpfadAufbereiter;

        public BildnamenListenErsteller()
            : this(new WartImplementation(), new WakaImplementation(), new BildpfadAufbereiter())
        {}

        public BildnamenListenErsteller(IWartService wartImplementation, IWakaService wakaImplementation, IBildpfadAufbereiter bildpfadAufbereiter)
        {
            _WartImplementation = wartImplementation;
            _WakaImplementation = wakaImplementation;
            _BildpfadAufbereiter = bildpfadAufbereiter;
        }

        public IList<WsBild> HoleBildListe(ServerParameter parameter, DateTime? letzteAusfuehrung)
        {
            // A new list on every call, so a list returned earlier is not changed by later calls.
            _BildListe = new List<WsBild>();

            _EweitereBildlisteUmWartBilder(parameter, letzteAusfuehrung);
            _EweitereBildlisteUmWakaBilder(parameter, letzteAusfuehrung);
            // Runs last, after both sources are added, so it sees Wart and Waka entries alike; it
            // receives the list object itself and works on it in place.
            _BildpfadAufbereiter.BereitePfadAuf(parameter, _BildListe);

            return _BildListe;
        }

        private void _EweitereBildlisteUmWartBilder(ServerParameter parameter, DateTime? letzteAusfuehrung)
        {
            var kriterien = _ErstelleFilterkriterium(letzteAusfuehrung, "wart_bildname");

            var bildNamenListe = _WartImplementation.HoleBildnamenListe(parameter, kriterien);
           
            var konvertierteBildliste= bildNamenListe.Select(wart => new WsBild
            {
                Bildname = wart.wart_bildname,
                FtpVerzeichnis = wart.wart_ftp_bildverzeichnis,
                BildVerzeichnis = wart.wart_gln,
                Ersteller = wart.WkatErsteller
            });

            _BildListe.AddRange(konvertierteBildliste);
        }

        private void _EweitereBildlisteUmWakaBilder(ServerParameter parameter, DateTime? letzteAusfuehrung)
        {
            var kriterien = _ErstelleFilterkriterium(letzteAusfuehrung, "waka_bildname");

            var bildNamenListe = _WakaImplementation.HoleBildnamenListe(parameter, kriterien);

            // Both folders are set from the supplier GLN, whereas Wart rows take their FTP image
            // folder and their own GLN.
            var konvertierteBildliste = bildNamenListe.Select(waka => new WsBild
            {
                Bildname = waka.waka_bildname,
                FtpVerzeichnis = waka.WkatGlnLieferant,
                BildVerzeichnis = waka.WkatGlnLieferant,
                Ersteller = waka.WkatErsteller
            });

            _BildListe.AddRange(konvertierteBildliste);
        }

        /// <summary>
        /// Two AND-joined criteria: wkat_editdat at or after letzteAusfuehrung, and the given image
        /// name field not null.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterkriterium(DateTime? letzteAusfuehrung, string feldFuerBildname)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.GroesserGleich,
                    Tabellenfeld = "wkat_editdat",
                    Wert = letzteAusfuehrung
                },
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.And,
                    Operator = Operator.IstNichtNull,
                    Tabellenfeld = feldFuerBildname
                }
            };
        }
    }
}
