/*
 * Runs several table services through one shared round trip of insert, filter, update and delete.
 * The KatalogeUndIhreArtikel test also checks the catalog-specific queries of PropImplementation.
 * Every test targets a fixed table and clears it first, so its counts start from zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Read all, read by filter and save by status through ImplementationenBasis, for the services
    /// that offer nothing beyond it; each with its own mapper's SQL.
    /// </summary>
    [Collection("Datenbank")]
    public class GrunddatenTests
    {
        private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };

        /// <summary>Saves a and b as new, finds a by filter, saves a changed, deletes b.</summary>
        private static void _PruefeGrunddienst<T>(IServiceBasis<T> service, string tabelle, T a, T b, string feld, object wertVonA,
            Action<T> aendere, Func<T, object> gelesen, object erwartetNachAenderung)
            where T : class, IAbbildung
        {
            // Emptying the table first makes the counts of 2 and 1 exact.
            Datenbank.Ausfuehren("DELETE FROM " + tabelle);
            // ElementStatus.Neu makes SpeichereListe insert the elements.
            a.Status = ElementStatus.Neu;
            b.Status = ElementStatus.Neu;
            Assert.False(service.SpeichereListe(_Parameter, new List<T> { a, b }).HatFehler());
            Assert.Equal(2, service.HoleAlle(_Parameter).Count);

            // The filter on feld with wertVonA must match exactly one element, namely a.
            var gefunden = Assert.Single(service.HoleAlleFuerFilter(_Parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Standard, Operator.Gleich, feld, wertVonA)));
            aendere(gefunden);
            gefunden.Status = ElementStatus.Geaendert;
            // With status Geaendert, Speichere updates the element. Its returned error object is
            // not checked.
            service.Speichere(_Parameter, gefunden);
            Assert.Equal(erwartetNachAenderung, gelesen(Assert.Single(service.HoleAlleFuerFilter(_Parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Standard, Operator.Gleich, feld, wertVonA)))));

            // The second element is found as the one whose read value differs from
            // erwartetNachAenderung. b's value must therefore never equal that expected value.
            var zweites = service.HoleAlle(_Parameter).Single(e => !Equals(gelesen(e), erwartetNachAenderung));
            zweites.Status = ElementStatus.Geloescht;
            service.Speichere(_Parameter, zweites);
            // After deleting b, only the changed a remains.
            Assert.Single(service.HoleAlle(_Parameter));
        }

        [Fact]
        public void FtpKonfigurationen()
        {
            _PruefeGrunddienst(new WftpImplementation(), "wftp",
                new Wftp { wftp_id = 1, wftp_server = "127.0.0.1", wftp_ersteller = "4100001" }, new Wftp { wftp_id = 2, wftp_server = "127.0.0.2" },
                "wftp_id", 1, w => w.wftp_username = "neu", w => w.wftp_username, "neu");
        }

        [Fact]
        public void Groessengangzuordnungen()
        {
            _PruefeGrunddienst(new LiggImplementation(), "ligg",
                new Ligg { ligg_mandant = 1, ligg_gg = "GG1", ligg_gln = "4100001" }, new Ligg { ligg_mandant = 1, ligg_gg = "GG2", ligg_gln = "4100001" },
                "ligg_gg", "GG1", l => l.ligg_prio = 3, l => l.ligg_prio, (byte)3);
        }

        [Fact]
        public void KatalogeUndIhreArtikel()
        {
            _PruefeGrunddienst(new ProkImplementation(), "prok",
                new Prok { prok_mandant = 1, prok_key_prok = 10, prok_katalognr = "K10" }, new Prok { prok_mandant = 1, prok_key_prok = 11, prok_katalognr = "K11" },
                "prok_key_prok", 10, p => p.prok_katalognr = "K10b", p => p.prok_katalognr, "K10b");

            // Catalog 10 gets keys 1 and 4, catalog 11 gets key 9, and catalog 12 gets none.
            Datenbank.Ausfuehren("DELETE FROM prop; INSERT INTO prop (prop_mandant, prop_key_prok, prop_key_prop) VALUES (1, 10, 1), (1, 10, 4), (1, 11, 9)");
            var artikel = new PropImplementation();
            Assert.Equal(new[] { 1, 4 }, artikel.LadeArtikelFuerKatalog(_Parameter, 10).Select(p => p.prop_key_prop).OrderBy(k => k));
            Assert.Equal(4, artikel.HoleMaxPropKeyFuerKatalog(_Parameter, 10));
            // A catalog with no rows yields an empty list, and its highest key reads as 0.
            Assert.Empty(artikel.LadeArtikelFuerKatalog(_Parameter, 12));
            Assert.Equal(0, artikel.HoleMaxPropKeyFuerKatalog(_Parameter, 12));
        }

        [Fact]
        public void GruppenzuordnungenMitVergebenerNummer()
        {
            Datenbank.Ausfuehren("DELETE FROM wgzk");
            _PruefeGrunddienst(new WgzkImplementation(), "wgzk",
                new Wgzk { wgzk_wknd_iln = "4300001", wgzk_wgrp_gln = "4000001" }, new Wgzk { wgzk_wknd_iln = "4300002", wgzk_wgrp_gln = "4000001" },
                "wgzk_wknd_iln", "4300001", g => g.wgzk_wgrp_gln = "4000009", g => g.wgzk_wgrp_gln, "4000009");
        }

        [Fact]
        public void KundenLieferantenVerknuepfungen()
        {
            _PruefeGrunddienst(new WkliImplementation(), "wkli",
                new Wkli { wkli_kund_gln = "4300001", wkli_lief_gln = "4100001", wkli_ecc = true }, new Wkli { wkli_kund_gln = "4300002", wkli_lief_gln = "4100001" },
                "wkli_kund_gln", "4300001", k => { }, k => k.wkli_kund_gln, "4300001");
        }

        [Fact]
        public void Webkataloge()
        {
            // The full namespace selects the WkatImplementation from the Edifact namespace.
            _PruefeGrunddienst(new ElvoNex.Implementationen.Edifact.WkatImplementation(), "wkat",
                new Wkat { wkat_key_wkat = 1, wkat_katalognr = "W1" }, new Wkat { wkat_key_wkat = 2, wkat_katalognr = "W2" },
                "wkat_katalognr", "W1", w => w.wkat_katalogbez = "HW26", w => w.wkat_katalogbez, "HW26");
        }
    }
}
