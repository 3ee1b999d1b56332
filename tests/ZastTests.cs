/*
 * Checks ZastAktualisierungImplementation, which fills zast and the zast_mem_* tables from wkat,
 * waka, wart, wagr, wkpr, wesa and the customer group tables. It also checks ZastImplementation,
 * which searches them. The constructor empties those tables, inserts one catalogue with articles
 * 11 and 12 and runs one refresh, so every test starts from freshly built search tables. Edit
 * dates lie a day back, so a test can mark a single article as changed for the next refresh by
 * setting its waka_editdat one second ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Search tables built by the procedures from a catalogue with two articles (waka 11 with two
    /// EANs, waka 12 with one), and the web-shop search over them.
    /// </summary>
    [Collection("Datenbank")]
    public class ZastTests
    {
        /// <summary>
        /// Only UserId is set for the refresh calls.
        /// </summary>
        private readonly ServerParameter _Parameter = new ServerParameter { UserId = "test" };

        public ZastTests()
        {
            Datenbank.Ausfuehren("DELETE FROM wkat; DELETE FROM waka; DELETE FROM wart; DELETE FROM wagr; DELETE FROM wkpr; DELETE FROM wesa;" +
                                 "DELETE FROM zast; DELETE FROM zast_mem_such; DELETE FROM zast_mem_ean;" +
                                 "DELETE FROM wgrp; DELETE FROM wgzk; DELETE FROM wknd; DELETE FROM wber;");
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr, wkat_verkaufsland, wkat_format, wkat_editdat) VALUES (1, '4000009', 'K1', 'DE', 'DCC', NOW() - INTERVAL 1 DAY)");
            Datenbank.Ausfuehren("INSERT INTO wart (wart_key_wart, wart_gln, wart_artnr) VALUES (21, '4000008', 'H-21'), (22, '4000008', 'H-22')");
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr, waka_modell, waka_bildname, waka_editdat) VALUES " +
                                 "(1, 21, 11, 'L-11', 'Jacke', 'jacke.jpg', NOW() - INTERVAL 1 DAY), (1, 22, 12, 'L-12', 'Hose', NULL, NOW() - INTERVAL 1 DAY)");
            // Three sizes: article 11 through wart 21 gets two EANs and article 12 one, which
            // gives the three zast_mem_ean rows.
            Datenbank.Ausfuehren("INSERT INTO wagr (wagr_key_wart, wagr_ean) VALUES (21, '4000000000011'), (21, '4000000000012'), (22, '4000000000021')");
            // Two prices for article 11; of 20 and 25, 20 is the value asserted to reach zast.
            Datenbank.Ausfuehren("INSERT INTO wkpr (wkpr_key_wart, wkpr_key_wkat, wkpr_key_waka, wkpr_ek_brutto) VALUES (21, 1, 11, 20), (21, 1, 11, 25)");
            // wesa gives article 11, number 'L-11', the set 'S1'.
            Datenbank.Ausfuehren("INSERT INTO wesa (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset) VALUES ('4000009', 'K1', 'L-11', 'S1')");
            // One customer group link from retailer '4300001' to the catalogue GLN gives the
            // single zast_mem_gruppe row.
            Datenbank.Ausfuehren("INSERT INTO wgrp (wgrp_nr, wgrp_gln) VALUES (1, '4000009'); INSERT INTO wgzk (wgzk_wknd_iln, wgzk_wgrp_gln) VALUES ('4300001', '4000009');" +
                                 "INSERT INTO wknd (wknd_iln, wknd_nr) VALUES ('4300001', '77')");
            // Every test starts from this refresh, so a failure here fails them all.
            Assert.False(new ZastAktualisierungImplementation().AktualisiereZast(_Parameter).HatFehler());
        }

        private static long _Anzahl(string tabelle)
        {
            // Convert.ToInt64 evens out the COUNT type, so the results compare with arrays of
            // long.
            return Convert.ToInt64(Datenbank.Wert("SELECT COUNT(*) FROM " + tabelle));
        }

        /// <summary>
        /// Takes field and value pairs: ('zast_ean', 'x', 'zast_katalognr', 'K1') gives two Gleich
        /// criteria. An odd count throws IndexOutOfRangeException when reading the value for the
        /// last field.
        /// </summary>
        private static List<Filterkriterium> _Filter(params string[] feldUndWert)
        {
            var filter = new List<Filterkriterium>();
            for (int i = 0; i < feldUndWert.Length; i += 2)
            {
                filter.Add(new Filterkriterium { Operator = Operator.Gleich, Tabellenfeld = feldUndWert[i], Wert = feldUndWert[i + 1] });
            }
            return filter;
        }

        private static IEnumerable<int> _Suche(IList<Filterkriterium> filter, string max = null)
        {
            // Results are sorted by zast_key_waka and only the waka keys are kept. The last
            // argument is 0 here, while the association test passes 77, the wber_wknd_nr it
            // grants.
            return new ZastImplementation().HoleDatenFuerAuswahlArtikel(filter, "ORDER BY zast_key_waka", max, "", false, 0).Select(z => z.zast_key_waka);
        }

        [Fact]
        public void SuchtabellenWerdenAusDemKatalogAufgebaut()
        {
            // Two articles give two zast and two zast_mem_such rows, three sizes give three
            // zast_mem_ean rows and one group link gives one zast_mem_gruppe row.
            Assert.Equal(new[] { 2L, 2L, 3L, 1L }, new[] { "zast", "zast_mem_such", "zast_mem_ean", "zast_mem_gruppe" }.Select(_Anzahl));
            // 'L-11' is stored cleaned as 'L11', without the hyphen.
            Assert.Equal("L11", Datenbank.Wert("SELECT zast_lief_bestellnr_bereinigt FROM zast WHERE zast_key_waka = 11"));
            Assert.Equal("S1", Datenbank.Wert("SELECT zast_ek_set_nr FROM zast WHERE zast_key_waka = 11"));
            // Wert returns a decimal for this column, so the literal is 20m.
            Assert.Equal(20m, Datenbank.Wert("SELECT zast_ek_brutto FROM zast WHERE zast_key_waka = 11"));

            // A changed article is rewritten, a deleted one leaves the search tables.
            Datenbank.Ausfuehren("UPDATE waka SET waka_modell = 'Stoffhose', waka_editdat = NOW() + INTERVAL 1 SECOND WHERE waka_key_waka = 12; DELETE FROM waka WHERE waka_key_waka = 11");
            // The second refresh must apply both the change and the deletion.
            Assert.False(new ZastAktualisierungImplementation().AktualisiereZast(_Parameter).HatFehler());

            // Only article 12 remains, now with its new model name.
            Assert.Equal("Stoffhose", Datenbank.Wert("SELECT zast_modell FROM zast"));
            // One row in each table, from article 12's single size.
            Assert.Equal(new[] { 1L, 1L, 1L }, new[] { "zast", "zast_mem_such", "zast_mem_ean" }.Select(_Anzahl));
        }

        [Fact]
        public void LeereSpeichertabellenWerdenNeuGefuellt()
        {
            // One memory table is emptied while zast stays filled.
            Datenbank.Ausfuehren("DELETE FROM zast_mem_ean");

            // The empty table is filled again from the search data.
            Assert.False(new ZastAktualisierungImplementation().StelleSicherDasDieMemoryTabellenGefuelltSind(_Parameter).HatFehler());

            // Three rows again, one per wagr EAN.
            Assert.Equal(3L, _Anzahl("zast_mem_ean"));
        }

        [Fact]
        public void SucheWaehltDieTabellenNachDenFilterfeldern()
        {
            // An EAN filter alone finds the article owning that size, 11.
            Assert.Equal(new[] { 11 }, _Suche(_Filter("zast_ean", "4000000000012")));
            Assert.Equal(new[] { 11, 12 }, _Suche(_Filter("zast_katalognr", "K1")));
            // Both criteria must hold: the EAN belongs to article 12, which is in catalogue K1.
            Assert.Equal(new[] { 12 }, _Suche(_Filter("zast_ean", "4000000000021", "zast_katalognr", "K1")));
            // The same EAN with catalogue K2 matches nothing.
            Assert.Empty(_Suche(_Filter("zast_ean", "4000000000021", "zast_katalognr", "K2")));
        }

        [Fact]
        public void SucheMitEanListeUndLieferantFiltertBeides()
        {
            // A second catalogue from supplier '4000007' with article 13 and one size.
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr, wkat_verkaufsland, wkat_format, wkat_editdat) VALUES (2, '4000007', 'K2', 'DE', 'DCC', NOW() - INTERVAL 1 DAY);" +
                                 "INSERT INTO wart (wart_key_wart, wart_gln, wart_artnr) VALUES (23, '4000006', 'H-23');" +
                                 "INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr, waka_modell, waka_editdat) VALUES (2, 23, 13, 'L-13', 'Rock', NOW() - INTERVAL 1 DAY);" +
                                 "INSERT INTO wagr (wagr_key_wart, wagr_ean) VALUES (23, '4000000000031')");
            // The refresh adds article 13 to the search tables.
            Assert.False(new ZastAktualisierungImplementation().AktualisiereZast(_Parameter).HatFehler());
            // A factory, so each filter list gets its own criterion object; Wert already holds the
            // quoted list for SelectIn.
            Func<Filterkriterium> eanListe = () => new Filterkriterium { Operator = Operator.SelectIn, Tabellenfeld = "zast_ean", Wert = "'4000000000011','4000000000012','4000000000031'" };
            // Article 11's two EANs yield key 11 once, and the third EAN yields 13.
            Assert.Equal(new[] { 11, 13 }, _Suche(new List<Filterkriterium> { eanListe() }));

            // The supplier GLN '4000009' keeps only catalogue 1's article.
            Assert.Equal(new[] { 11 }, _Suche(new List<Filterkriterium> { eanListe(), _Filter("zast_lief_gln", "4000009")[0] }));
        }

        [Fact]
        public void EanSucheImVerbandskatalogNurOhneKataloggruppe()
        {
            // Catalogue 2 belongs to association '4300009' and has kataloggruppe 'G1'; wber grants
            // customer 77 that catalogue with catid 0.
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr, wkat_verkaufsland, wkat_format, wkat_editdat, wkat_gln_verband, wkat_kataloggruppe) VALUES (2, '4000007', 'K2', 'DE', 'DCC', NOW() - INTERVAL 1 DAY, '4300009', 'G1');" +
                                 "INSERT INTO wart (wart_key_wart, wart_gln, wart_artnr) VALUES (23, '4000006', 'H-23');" +
                                 "INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr, waka_modell, waka_editdat) VALUES (2, 23, 13, 'L-13', 'Rock', NOW() - INTERVAL 1 DAY);" +
                                 "INSERT INTO wagr (wagr_key_wart, wagr_ean) VALUES (23, '4000000000031'); INSERT INTO wber (wber_key_wkat, wber_wknd_nr, wber_ecc_catid) VALUES (2, '77', 0)");
            // Each call refreshes first and then searches the EAN of article 13 for customer 77.
            Func<IEnumerable<int>> suche = () =>
            {
                Assert.False(new ZastAktualisierungImplementation().AktualisiereZast(_Parameter).HatFehler());
                return new ZastImplementation().HoleDatenFuerAuswahlArtikel(_Filter("zast_ean", "4000000000031"), "ORDER BY zast_key_waka", null, "", false, 77).Select(z => z.zast_key_waka);
            };

            // While the catalogue has a group, the EAN search for customer 77 finds nothing.
            Assert.Empty(suche());
            // The group is cleared and waka_editdat pushed ahead so that the next refresh rewrites
            // article 13.
            Datenbank.Ausfuehren("UPDATE wkat SET wkat_kataloggruppe = NULL WHERE wkat_key_wkat = 2; UPDATE waka SET waka_editdat = NOW() + INTERVAL 1 SECOND WHERE waka_key_waka = 13");
            // Without a group the same search now finds article 13.
            Assert.Equal(new[] { 13 }, suche());
        }

        [Fact]
        public void SucheMitGrenzeUndNurUeberDieSpeichertabellen()
        {
            var service = new ZastImplementation();

            // The limit '1' keeps only the first of the two K1 articles by key.
            Assert.Equal(new[] { 11 }, _Suche(_Filter("zast_katalognr", "K1"), "1"));
            // The search over the memory tables finds both K1 articles when no limit is given.
            Assert.Equal(2, service.HoleDatenFuerAuswahlArtikelNurMemTab(_Filter("zast_katalognr", "K1"), "", null, "", false, 0).Count);
            // A limit of '5' lies above the single match, so article 12 comes back alone.
            Assert.Equal(12, service.HoleDatenFuerAuswahlArtikelNurMemTab(_Filter("zast_ean", "4000000000021"), "", "5", "", false, 0).Single().zast_key_waka);
        }

        [Fact]
        public void BildnamenUndGeaenderteKatalogartikel()
        {
            var service = new ZastImplementation();

            // Article 11 has a picture name, so one row comes back with it.
            Assert.Equal("jacke.jpg", service.HoleWebServiceBildNamen(_Filter("zast_ean", "4000000000011")).Single().zast_bild_name);
            // Article 12's NULL picture name yields no row at all.
            Assert.Empty(service.HoleWebServiceBildNamen(_Filter("zast_ean", "4000000000021")));
            // Both articles count as changed since today although waka_editdat and wkat_editdat
            // lie a day back, so the date compared is neither of them.
            Assert.Equal(new[] { 11, 12 }, service.HoleGeaenderteKatalogArtikel(DateTime.Today.ToString("yyyy-MM-dd")).Select(k => k.ArtikelKey).OrderBy(k => k));
            // Tomorrow's date finds nothing.
            Assert.Empty(service.HoleGeaenderteKatalogArtikel(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
        }
    }
}
