/*
 * Turns staged catalogue rows (prik, prip, prim, prdp and the prsk/prss/prsp assortments) into the
 * web catalogue tables through WsArtikelstammTaskAusfuehrer, makes the new articles findable by
 * EAN through the zast update, and spreads an assortment's total price over its positions. The
 * constructor empties every table involved and seeds VAT rates for test country T6, the size order
 * of group T6.20 and a link from the supplier to customer 6601. _StageKatalog adds one catalogue
 * with one item per size. Each import test stages first, then runs the task, then reads the
 * resulting rows directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Xunit;

namespace Backend.Tests
{
    [Collection("Datenbank")]
    public class WsArtikeldatenImportTests
    {
        /// <summary>
        /// Used as both supplier and manufacturer GLN in every staged row.
        /// </summary>
        private const string _Gln = "4006000000001";
        private readonly ServerParameter _Parameter = new ServerParameter { Editor = 6, UserId = "test" };

        public WsArtikeldatenImportTests()
        {
            // T6 has rates 19 and 7. Sizes S, M, L and XL rank 1 to 4 in group T6.20, and these
            // ranks end up in wagr_pos_ref. The eber row holds the supplier GLN, the values 66 and
            // 61 that _StageKatalog puts into prik_ecc_catid and prik_key_import, and the ILN of
            // customer 6601.
            Datenbank.Ausfuehren("DELETE FROM prik; DELETE FROM prip; DELETE FROM prim; DELETE FROM prdp; DELETE FROM prsk; DELETE FROM prss; DELETE FROM prsp;" +
                                 "DELETE FROM wkat; DELETE FROM wart; DELETE FROM walt; DELETE FROM waka; DELETE FROM wagr; DELETE FROM wkpr; DELETE FROM warm;" +
                                 "DELETE FROM wadp; DELETE FROM wksk; DELETE FROM wksp; DELETE FROM wber; DELETE FROM zast; DELETE FROM zast_mem_such; DELETE FROM zast_mem_ean;" +
                                 "DELETE FROM eber; DELETE FROM wknd WHERE wknd_iln = '4006000000099'; DELETE FROM wust WHERE wust_land = 'T6';" +
                                 "DELETE FROM frgg WHERE frgg_gg = 'T6.20';" +
                                 "INSERT INTO wust VALUES (1, 'T6', 19), (2, 'T6', 7);" +
                                 "INSERT INTO frgg VALUES ('T6.20', 'S', 1), ('T6.20', 'M', 2), ('T6.20', 'L', 3), ('T6.20', 'XL', 4);" +
                                 "INSERT INTO eber VALUES (@p0, 66, 61, '4006000000099'); INSERT INTO wknd (wknd_iln, wknd_nr) VALUES ('4006000000099', '6601');", _Gln);
        }

        /// <summary>
        /// Legt einen Katalog mit Status neu an, Artikel A-6 in den gegebenen Größen (EAN 40060000001 + Größe),
        /// die Größe mit Aktion 2 zum Löschen.
        /// </summary>
        private void _StageKatalog(int keyPrik, string aktionLoeschen, params string[] groessen)
        {
            // The creation day is keyPrik - 585, so 601 gives day 16 and 602 gives day 17. A key
            // outside 586 to 616 gives an invalid day and throws here.
            Datenbank.Ausfuehren("INSERT INTO prik (prik_key_prik, prik_format, prik_katalognr, prik_gln_lieferant, prik_verkaufsland, prik_key_import, prik_ecc_catid, prik_dokumentennummer, prik_erstelldatum) " +
                                 "VALUES (@p0, 'DCC', 'K6', @p1, 'T6', 61, 66, 'D6', @p2)", keyPrik, _Gln, new DateTime(2024, 1, keyPrik - 585));
            int key = 0;
            foreach (string groesse in groessen)
            {
                // Item keys run 1, 2, 3 in the order the sizes are passed.
                key++;
                // The EAN is the fixed prefix followed by the size, so "L" gives 40060000001L.
                // Size S gets VAT 5 and every other size gets 7. Only the size equal to
                // aktionLoeschen gets action "2"; with null, every size gets "1".
                Datenbank.Ausfuehren("INSERT INTO prip (prip_key_prik, prip_key_prip, prip_ean, prip_gln_hersteller, prip_herst_artnr, prip_artikelname, prip_wgru_fedas, " +
                                     "prip_fedas_gg, prip_lief_groesse, prip_ek_waer, prip_ek_brutto, prip_vk_soll, prip_mwst_proz, prip_aktion) " +
                                     "VALUES (@p0, @p1, CONCAT('40060000001', @p2), @p3, 'A-6', 'Jacke', '200000', 'T6.20', @p2, 'EUR', 20, 49.95, @p4, @p5)",
                                     keyPrik, key, groesse, _Gln, groesse == "S" ? 5m : 7m, groesse == aktionLoeschen ? "2" : "1");
                Datenbank.Ausfuehren("INSERT INTO prim (prim_key_prik, prim_key_prip, prim_form) VALUES (@p0, @p1, 'Parka')", keyPrik, key);
            }
        }

        [Fact]
        public void ArtikeldatenImportBautDenWebkatalogAufUndLoeschtGroessenMitAktion2()
        {
            _StageKatalog(601, null, "S", "M", "L");
            // Item 1 (S) becomes a display article with one component. The assortment header
            // matches K6/D6 and holds 4 pieces for 90 in total, 2 each of M and L, with no
            // position price.
            Datenbank.Ausfuehren("UPDATE prip SET prip_displayartikel = 1 WHERE prip_key_prip = 1; INSERT INTO prdp (prdp_key_prik, prdp_key_prip, prdp_ean_komponente) VALUES (601, 1, '4006000000777');" +
                                 "INSERT INTO prsk (prsk_key_prsk, prsk_gln_lieferant, prsk_katalognr, prsk_dokumentennummer, prsk_erstelldatum) VALUES (1, @p0, 'K6', 'D6', '2024-01-16');" +
                                 "INSERT INTO prss (prss_key_prsk, prss_key_prss, prss_ean_sortiment, prss_gesamtmenge, prss_ek_brutto_gesamt) VALUES (1, 1, '4006000000900', 4, 90);" +
                                 "INSERT INTO prsp (prsp_key_prsk, prsp_key_prss, prsp_key_prsp, prsp_ean_position, prsp_menge) VALUES (1, 1, 1, '40060000001M', 2), (1, 1, 2, '40060000001L', 2)", _Gln);

            new WsArtikelstammTaskAusfuehrer().FuehreAus(new Task(), _Parameter);

            Assert.Equal(1L, Datenbank.Wert("SELECT COUNT(*) FROM wkat WHERE wkat_katalognr = 'K6'"));
            Assert.Equal("T6.20", Datenbank.Wert("SELECT wart_gg_fedas FROM wart WHERE wart_artnr = 'A-6'"));
            // The positions 1, 2 and 3 are the ranks of S, M and L from frgg.
            Assert.Equal("1,2,3", Datenbank.Wert("SELECT GROUP_CONCAT(wagr_pos_ref ORDER BY wagr_pos_ref) FROM wagr"));
            // M and L carry a rate of the country (7), S one it lacks (5) and gets the full rate.
            Assert.Equal("7.0000,7.0000,19.0000", Datenbank.Wert("SELECT GROUP_CONCAT(wkpr_mwst_proz ORDER BY wkpr_ean) FROM wkpr"));
            // All three sizes collapse into one article, so each of these tables holds exactly one
            // row.
            Assert.Equal(new[] { 1L, 1L, 1L }, new[] { "walt", "waka", "warm" }.Select(t => (long)Datenbank.Wert("SELECT COUNT(*) FROM " + t)));
            Assert.Equal("4006000000777", Datenbank.Wert("SELECT wadp_ean_komponente FROM wadp"));
            // The customer is reached through the eber row, which matches the catalogue's supplier
            // and keys.
            Assert.Equal(1L, Datenbank.Wert("SELECT COUNT(*) FROM wber WHERE wber_wknd_nr = '6601'"));
            // The positions carry no price, so the total is spread evenly: 90 / 4 pieces = 22.5
            // per piece for both M and L.
            Assert.Equal("4:22.5000,22.5000", Datenbank.Wert("SELECT CONCAT(wksk_gesamtmenge, ':', GROUP_CONCAT(wksp_ek_brutto)) FROM wksp JOIN wksk ON wksk_key_wksk = wksp_key_wksk WHERE wksk_ean = '4006000000900'"));
            // Every staged item and the catalogue end with status 4.
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM prip WHERE prip_status <> 4"));
            Assert.Equal(4L, Convert.ToInt64(Datenbank.Wert("SELECT prik_status_verarbeitung FROM prik")));

            // Second catalogue: L is to be deleted; article B-6 has an EAN longer than wagr_ean takes, so its save fails.
            _StageKatalog(602, "L", "S", "M", "L");
            // B-6's EAN has 22 characters, too long for wagr_ean.
            Datenbank.Ausfuehren("INSERT INTO prip (prip_key_prik, prip_key_prip, prip_ean, prip_gln_hersteller, prip_herst_artnr, prip_artikelname, prip_fedas_gg, prip_lief_groesse, prip_ek_brutto) " +
                                 "VALUES (602, 9, '4006000000200123456789', @p0, 'B-6', 'Hose', 'T6.20', 'M', 30)", _Gln);
            new WsArtikelstammTaskAusfuehrer().FuehreAus(new Task(), _Parameter);

            // The failed item is marked with status 9 and no wart row is written for it, while the
            // rest of the catalogue is still imported.
            Assert.Equal(9L, Convert.ToInt64(Datenbank.Wert("SELECT prip_status FROM prip WHERE prip_key_prik = 602 AND prip_key_prip = 9")));
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM wart WHERE wart_artnr = 'B-6'"));
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM wagr WHERE wagr_ean = '40060000001L'"));
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM wkpr WHERE wkpr_ean = '40060000001L'"));
            // Of S, M and L from the first run, L is deleted by action 2 and S and M remain.
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM wagr"));
        }

        [Fact]
        public void ZastAktualisierenMachtDieNeuenArtikelPerEanFindbar()
        {
            _StageKatalog(603, null, "M", "L");
            new WsArtikelstammTaskAusfuehrer().FuehreAus(new Task(), _Parameter);

            // Runs after the import so that zast can pick up the freshly written articles.
            new ZastAktualisierenTaskAusfueher().FuehreAus(new Task(), _Parameter);

            var gefunden = new ZastImplementation().HoleDatenFuerAuswahlArtikel(Filterkriterium.FilterkriterienFuer(Filtertyp.Standard, Operator.Gleich, "zast_ean", "40060000001L"), "", "100", _Gln, false, 0);
            Assert.Equal("A-6", gefunden.Single().zast_herst_bestellnr);
        }

        [Theory]
        [InlineData(0, 16.67)]
        [InlineData(12, 12)]
        public void SortimentspreisWirdNurVerteiltWennEinePositionOhnePreisIst(double preis, double erwartet)
        {
            // The assortment holds 6 pieces for 100, split over two positions of 3. The first
            // position is priced at 12 and the second at the theory value.
            var sortiment = new PricatSortPosition
            {
                Sortiment = new Prss { prss_gesamtmenge = 6, prss_ek_brutto_gesamt = 100 },
                Positionen = new List<Prsp> { new Prsp { prsp_key_prsp = 1, prsp_ean_position = "1", prsp_menge = 3, prsp_ek_brutto = 12 }, new Prsp { prsp_key_prsp = 2, prsp_ean_position = "2", prsp_menge = 3, prsp_ek_brutto = (decimal)preis } }
            };
            var wsSortiment = new WsSortiment { Sortiment = new Wksk(), Positionen = new List<Wksp>() };

            new WkspWandler().Wandle(_Parameter, sortiment, wsSortiment);

            // With 0 for the second position, both positions get 100 / 6 ≈ 16.67, overwriting the
            // 12 of the first. With 12, no position lacks a price, so both keep 12 and the total
            // is not used.
            Assert.Equal(new[] { (decimal)erwartet, (decimal)erwartet }, wsSortiment.Positionen.Select(p => p.wksp_ek_brutto));
        }
    }
}
