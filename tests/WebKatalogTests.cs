/*
 * Exercises the web catalogue services against the shared database.
 * WsKatalogArtikelstammImplementation creates or updates the wkat row from a Prik, then loads,
 * validates and saves a whole WsKatalogArtikelstamm. The per-table implementations are checked on
 * their own as well: Wagr, Wkpr, Waka, Wber, Warm, WsSortiment, StkzEan and those behind
 * IServiceBasis. Elements carry an ElementStatus of Neu, Geaendert or Geloescht, which the save
 * methods act on, and HatFehler on the returned result reports failure. The constructor empties
 * every table the tests touch, so counts and single-row queries see only what a test inserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.WebService;
using ElvoNex.Implementationen.WebService.Implementationen.WsArtikelstamm;
using GlobaleDefinitionen;
using Xunit;

namespace Backend.Tests
{
    [Collection("Datenbank")]
    public class WebKatalogTests
    {
        /// <summary>
        /// A fresh object per test, since xUnit builds the class anew; only Mandant and UserId are
        /// set.
        /// </summary>
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, UserId = "test" };

        public WebKatalogTests()
        {
            // Runs before every test; the tables split across three literals are joined into one
            // batch.
            Datenbank.Ausfuehren("DELETE FROM wkat; DELETE FROM waka; DELETE FROM wart; DELETE FROM walt; DELETE FROM wagr; DELETE FROM wkpr; DELETE FROM warm; DELETE FROM wadp;" +
                                 "DELETE FROM wksk; DELETE FROM wksp; DELETE FROM wber; DELETE FROM eber; DELETE FROM wknd; DELETE FROM wesa; DELETE FROM wust; DELETE FROM waob;" +
                                 "DELETE FROM prdp; DELETE FROM prsk; DELETE FROM prss; DELETE FROM prsp;");
        }

        /// <summary>
        /// Supplier GLN and catalogue number are fixed, so two calls name the same catalogue and
        /// differ only in prik_gueltig_bis.
        /// </summary>
        private static Prik _Katalogkopf(DateTime? gueltigBis)
        {
            return new Prik { prik_format = "DCC", prik_gln_lieferant = "4000009", prik_katalognr = "K1", prik_verkaufsland = "DE", prik_gueltig_bis = gueltigBis };
        }

        [Fact]
        public void WebkatalogWirdAusDemKatalogkopfAngelegtUndAktualisiert()
        {
            var service = new WsKatalogArtikelstammImplementation();

            // The first call creates the wkat row from the catalogue head.
            Wkat neu = service.AktualisiereWsKatalog(_Parameter, _Katalogkopf(new DateTime(2024, 6, 30)));
            // The second call carries a later validity end for the same catalogue.
            Wkat wieder = service.AktualisiereWsKatalog(_Parameter, _Katalogkopf(new DateTime(2024, 9, 30)));

            Assert.True(neu.wkat_key_wkat > 0);
            // The same key twice shows that the second call found and updated the row instead of
            // inserting another.
            Assert.Equal(neu.wkat_key_wkat, wieder.wkat_key_wkat);
            // The column must hold exactly the later validity end from the second head, with no
            // time part.
            Assert.Equal(new DateTime(2024, 9, 30), Datenbank.Wert("SELECT wkat_gueltig_bis FROM wkat"));
        }

        [Fact]
        public void ArtikelWirdMitAllenTeilenAngelegtGeprueftGespeichertUndWiederGeladen()
        {
            var service = new WsKatalogArtikelstammImplementation();
            Wkat wkat = service.AktualisiereWsKatalog(_Parameter, _Katalogkopf(new DateTime(2024, 6, 30)));
            // One position whose fourteen-digit EAN has a leading zero, while the sizes added
            // below use the thirteen-digit form.
            var positionen = new List<Prip> { new Prip { prip_ean = "04000000000031" } };

            // On an empty database LadeFuer hands out keys for the catalogue article, the
            // manufacturer article and the manufacturer data, and links waka to the new wart.
            WsKatalogArtikelstamm stamm = service.LadeFuer(_Parameter, wkat, positionen);
            int keyWart = stamm.Herstellerartikel.wart_key_wart;
            Assert.True(stamm.Katalogartikel.waka_key_waka > 0 && keyWart > 0 && stamm.Herstellerangaben.walt_key_walt > 0);
            Assert.Equal(keyWart, stamm.Katalogartikel.waka_key_wart);
            // Children are added with status Neu and the keys just handed out, so the save inserts
            // them under the same wart, wkat and waka.
            stamm.Groessen.Add(new Wagr { Status = ElementStatus.Neu, wagr_key_wart = keyWart, wagr_ean = "4000000000031", wagr_ean_bereinigt = "4000000000031" });
            stamm.Preise.Add(new Wkpr { Status = ElementStatus.Neu, wkpr_key_wart = keyWart, wkpr_key_wkat = wkat.wkat_key_wkat, wkpr_key_waka = stamm.Katalogartikel.waka_key_waka, wkpr_ean = "4000000000031", wkpr_ek_brutto = 20 });
            stamm.Details.warm_memo = "Baumwolle";
            stamm.Displaykomponenten.Add(new Wadp { Status = ElementStatus.Neu, wadp_key_wkat = wkat.wkat_key_wkat, wadp_key_waka = stamm.Katalogartikel.waka_key_waka, wadp_ean_komponente = "4000000000099" });

            // Validation and saving happen in one call; no error means every part below was
            // written.
            Assert.False(service.PruefeUndSpeichere(_Parameter, wkat, stamm).HatFehler());

            // waka_bestellbar_bis takes the validity end of the catalogue head the wkat was built
            // from.
            Assert.Equal(new DateTime(2024, 6, 30), Datenbank.Wert("SELECT waka_bestellbar_bis FROM waka"));
            // One row each in wart, walt, wagr, waka, wkpr, warm and wadp; Convert.ToInt64 evens
            // out the integer type COUNT returns.
            Assert.Equal(new[] { 1L, 1L, 1L, 1L, 1L, 1L, 1L }, new[] { "wart", "walt", "wagr", "waka", "wkpr", "warm", "wadp" }.Select(t => Convert.ToInt64(Datenbank.Wert("SELECT COUNT(*) FROM " + t))));
            // A separate instance loads again with the same positions and must return the keys and
            // detail text stored above.
            WsKatalogArtikelstamm geladen = new WsKatalogArtikelstammImplementation().LadeFuer(_Parameter, wkat, positionen);
            Assert.Equal(stamm.Katalogartikel.waka_key_waka, geladen.Katalogartikel.waka_key_waka);
            Assert.Equal(stamm.Herstellerangaben.walt_key_walt, geladen.Herstellerangaben.walt_key_walt);
            Assert.Equal("Baumwolle", geladen.Details.warm_memo);
            // Only the one price added before saving comes back.
            Assert.Single(geladen.Preise);
        }

        [Fact]
        public void EinFehlerBeimSpeichernVerwirftDenGanzenArtikel()
        {
            // A waka row with the same three keys already exists, so saving the Neu Katalogartikel
            // below is expected to fail.
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka) VALUES (1, 31, 41)");
            var stamm = new WsKatalogArtikelstamm
            {
                Herstellerartikel = new Wart { Status = ElementStatus.Neu, wart_key_wart = 31 },
                Herstellerangaben = new Walt { Status = ElementStatus.Neu, walt_key_wart = 31, walt_key_walt = 51 },
                Groessen = new System.Collections.ObjectModel.ObservableCollection<Wagr> { new Wagr { Status = ElementStatus.Neu, wagr_key_wart = 31, wagr_ean = "4000000000041", wagr_ean_bereinigt = "4000000000041" } },
                Katalogartikel = new Waka { Status = ElementStatus.Neu, waka_key_wkat = 1, waka_key_wart = 31, waka_key_waka = 41 },
            };

            // Speichere on the whole structure must report the error from the waka part.
            Assert.True(new WsKatalogArtikelstammImplementation().Speichere(_Parameter, stamm).HatFehler());

            // No wart or wagr row remains, so the parts saved alongside the failing waka are
            // discarded with it.
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM wart"));
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM wagr"));
        }

        [Fact]
        public void DoppelteEanNurErlaubtWennIhrePositionGeloeschtWird()
        {
            // An existing size under wart 31 stores the fourteen-digit EAN, and its cleaned value
            // equals the new size's EAN.
            Datenbank.Ausfuehren("INSERT INTO wagr (wagr_key_wart, wagr_ean, wagr_ean_bereinigt) VALUES (31, '04000000000051', '4000000000051')");
            var groesse = new Wagr { Status = ElementStatus.Neu, wagr_key_wart = 32, wagr_ean = "4000000000051", wagr_ean_bereinigt = "4000000000051" };
            var service = new WagrImplementation();

            // A second size with the same cleaned EAN under wart 32 is refused.
            Assert.True(service.Speichere(_Parameter, groesse).HatFehler());
            // Naming the position with the fourteen-digit EAN as one to be deleted lets the same
            // save pass, so the comparison matches across the leading zero.
            service.ZuLoeschendePositionen = new List<Prip> { new Prip { prip_ean = "04000000000051" } };
            Assert.False(service.Speichere(_Parameter, groesse).HatFehler());

            // Both rows exist afterwards, so the save only checks against ZuLoeschendePositionen
            // and deletes nothing itself.
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM wagr"));
        }

        [Fact]
        public void GeaenderteEanWirdAuchBereinigtGespeichert()
        {
            Datenbank.Ausfuehren("INSERT INTO wagr (wagr_key_wart, wagr_key_wagr, wagr_ean, wagr_ean_bereinigt) VALUES (31, 1, '04000000000051', '4000000000051')");
            // Only wagr_ean is set; wagr_ean_bereinigt stays null in the element.
            var groesse = new Wagr { Status = ElementStatus.Geaendert, wagr_key_wart = 31, wagr_key_wagr = 1, wagr_ean = "04000000000052" };

            Assert.False(new WagrImplementation().Speichere(_Parameter, groesse).HatFehler());

            // The save derived the cleaned form itself: '04000000000052' loses its leading zero
            // and becomes '4000000000052'.
            Assert.Equal("4000000000052", Datenbank.Wert("SELECT wagr_ean_bereinigt FROM wagr"));
        }

        [Fact]
        public void PreiseWerdenGespeichertUndDieVorgemerktenGeloescht()
        {
            // Two prices under the same keys, with EANs '1' and '2' and purchase values 10 and 11.
            Datenbank.Ausfuehren("INSERT INTO wkpr (wkpr_key_wart, wkpr_key_wkat, wkpr_key_waka, wkpr_ean, wkpr_ek_brutto) VALUES (31, 1, 41, '1', 10), (31, 1, 41, '2', 11)");
            var service = new WkprImplementation();
            // Ordering by EAN makes index 0 the '1' price and index 1 the '2' price.
            var preise = service.HoleAlle(_Parameter).OrderBy(p => p.wkpr_ean).ToList();
            // The flag marks the price for deletion while its Status stays as loaded.
            preise[0].SollGeloeschtWerden = true;
            preise[1].wkpr_ek_brutto = 12;
            preise[1].Status = ElementStatus.Geaendert;
            preise.Add(new Wkpr { Status = ElementStatus.Neu, wkpr_key_wart = 31, wkpr_key_wkat = 1, wkpr_key_waka = 41, wkpr_ean = "3", wkpr_ek_brutto = 13 });

            // One call deletes, updates and inserts according to each element's flag and status.
            Assert.False(service.SpeichereListe(_Parameter, preise).HatFehler());

            // '2:12.0000,3:13.0000' means price 1 is gone, price 2 went from 11 to 12 and price 3
            // is new. The invariant culture keeps the dot in the decimals.
            Assert.Equal("2:12.0000,3:13.0000", string.Join(",", service.HoleAlle(_Parameter).OrderBy(p => p.wkpr_ean).Select(p => p.wkpr_ean + ":" + p.wkpr_ek_brutto.Value.ToString(System.Globalization.CultureInfo.InvariantCulture))));
        }

        [Fact]
        public void KatalogartikelNachEanUndHerstellerartikelUndEkSetWerte()
        {
            // Catalogue 1 with waka 41 of wart 31, one size of that wart, and a wesa row matching
            // GLN, catalogue number and article number 'L-41'.
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr) VALUES (1, '4000009', 'K1'); INSERT INTO wart (wart_key_wart) VALUES (31);" +
                                 "INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr) VALUES (1, 31, 41, 'L-41');" +
                                 "INSERT INTO wagr (wagr_key_wart, wagr_ean, wagr_ean_bereinigt) VALUES (31, '04000000000061', '4000000000061');" +
                                 "INSERT INTO wesa (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset) VALUES ('4000009', 'K1', 'L-41', 'S1')");
            var service = new WakaImplementation();

            // Catalogue 1, supplier GLN and EAN lead through the wagr row of wart 31 to waka 41.
            Assert.Equal(41, service.HoleKatalogartikelFuer(_Parameter, 1, "4000009", "04000000000061").waka_key_waka);
            Assert.Equal(41, service.HoleKatalogartikelFuer(_Parameter, 1, 31).waka_key_waka);
            // Catalogue 2 has no article for wart 31, so the lookup returns null instead of
            // throwing.
            Assert.Null(service.HoleKatalogartikelFuer(_Parameter, 2, 31));
            // The new key for catalogue 1 must lie above the highest present, 41.
            Assert.True(service.ErzeugeEinenNeuenKatalogartikelMitSchluessel(_Parameter, 1).waka_key_waka > 41);
            Assert.False(service.AktualisiereAlleEkSetWerte(_Parameter).HatFehler());
            // After the update the wesa match sets waka_ek_set to 1.
            Assert.Equal(1L, Convert.ToInt64(Datenbank.Wert("SELECT waka_ek_set FROM waka")));
        }

        [Fact]
        public void BerechtigungenDesKatalogsUndLeereDetails()
        {
            // wkat 1 carries import key 5 and catid 9; two eber rows grant two retailer GLNs, and
            // wknd maps those GLNs to customer numbers 77 and 78.
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_key_ekat, wkat_ecc_catid) VALUES (1, '4000009', 5, 9);" +
                                 "INSERT INTO eber (eber_lief_gln, eber_ecc_catid, eber_key_ekat, eber_retailer_gln) VALUES ('4000009', 9, 5, '4300001'), ('4000009', 9, 5, '4300002');" +
                                 "INSERT INTO wknd (wknd_iln, wknd_nr) VALUES ('4300001', '77'), ('4300002', '78')");

            // The Prik needs only prik_key_import and prik_ecc_catid to find the matching eber
            // rows.
            Assert.False(new WberImplementation().AktualisiereBerechtigungen(_Parameter, new Prik { prik_key_import = 5, prik_ecc_catid = 9 }).HatFehler());
            // A Warm without memo text is saved without error.
            Assert.False(new WarmImplementation().Speichere(_Parameter, new Warm { Status = ElementStatus.Neu, warm_key_wart = 31 }).HatFehler());

            // One wber row per retailer under wkat 1 and catid 9, with each retailer's GLN
            // resolved to its customer number.
            Assert.Equal("77,78", Datenbank.Wert("SELECT GROUP_CONCAT(wber_wknd_nr ORDER BY wber_wknd_nr) FROM wber WHERE wber_key_wkat = 1 AND wber_ecc_catid = 9"));
            // The empty details record from above produced no row.
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM warm"));
        }

        [Fact]
        public void SortimentWirdMitSchluesselnGespeichertUndWiederGeladen()
        {
            var artikel = new Waka { waka_key_wkat = 1, waka_key_wart = 31, waka_key_waka = 41 };
            var service = new WsSortimentImplementation();
            // Nothing is stored yet, so LadeFuer returns a new assortment head with status Neu for
            // the article and the fourteen-digit EAN.
            WsSortiment sortiment = service.LadeFuer(_Parameter, artikel, "04000000000071");
            Assert.Equal(ElementStatus.Neu, sortiment.Sortiment.Status);
            sortiment.Positionen.Add(new Wksp { Status = ElementStatus.Neu, wksp_key_wkat = 1, wksp_key_wart = 31, wksp_key_waka = 41, wksp_ean = "4000000000072", wksp_menge = 2 });

            // Saving gives the head its key and writes the position under it.
            Assert.False(service.Speichere(_Parameter, sortiment).HatFehler());

            // Loading with the thirteen-digit form still finds the assortment saved under the
            // fourteen-digit EAN.
            WsSortiment geladen = new WsSortimentImplementation().LadeFuer(_Parameter, artikel, "4000000000071");
            Assert.True(geladen.Sortiment.wksk_key_wksk > 0);
            // The single position carries the key the head got on save, tying wksp to wksk.
            Assert.Equal(geladen.Sortiment.wksk_key_wksk, Assert.Single(geladen.Positionen).wksp_key_wksk);
        }

        [Fact]
        public void SortimentskennzeichenJeEanSeitEinemDatum()
        {
            // wart 31 changed its flag to 'A' after the cutoff used below and wart 32 before it.
            // wart 31 has two sizes with wagr_pos_ref 2 and 1.
            Datenbank.Ausfuehren("INSERT INTO wart (wart_key_wart, wart_sortimentskennzeichen, wart_editdat_sortimentskennzeichen) VALUES (31, 'A', '2024-03-01'), (32, 'B', '2023-01-01');" +
                                 "INSERT INTO wagr (wagr_key_wart, wagr_ean_bereinigt, wagr_pos_ref) VALUES (31, '4000000000082', 2), (31, '4000000000081', 1), (32, '4000000000091', 1)");

            var neue = new StkzEanImplementation().HoleNeueSortimentskennzeichen(_Parameter, new DateTime(2024, 1, 1));

            // Only '4000000000081:A' comes back: wart 32 is too old, and of wart 31's sizes only
            // the one with wagr_pos_ref 1 is returned.
            Assert.Equal("4000000000081:A", string.Join(",", neue.Select(s => s.Ean + ":" + s.Stkz)));
        }

        [Fact]
        public void LesenUndSpeichernUeberDieBasis()
        {
            // Every call runs the same insert, read and delete cycle through IServiceBasis, each
            // on a table the constructor empties.
            _SpeichereLiesUndLoesche(new WaltImplementation(), new Walt { walt_key_wart = 1, walt_key_walt = 2 });
            _SpeichereLiesUndLoesche(new WadpImplementation(), new Wadp { wadp_key_wkat = 1, wadp_key_waka = 2, wadp_ean_komponente = "3" });
            _SpeichereLiesUndLoesche(new WkskImplementation(), new Wksk { wksk_key_wkat = 1, wksk_key_wart = 2, wksk_key_waka = 3, wksk_key_wksk = 4, wksk_ean = "5", wksk_anlagedatum = DateTime.Today });
            _SpeichereLiesUndLoesche(new WkspImplementation(), new Wksp { wksp_key_wkat = 1, wksp_key_wart = 2, wksp_key_waka = 3, wksp_key_wksk = 4, wksp_key_wksp = 5, wksp_anlagedatum = DateTime.Today });
            _SpeichereLiesUndLoesche(new WustImplementation(), new Wust { wust_kz = 1, wust_land = "DE", wust_wert = 19 });
            _SpeichereLiesUndLoesche(new WaobImplementation(), new Waob { waob_selviro_artnr = "S1", waob_text = "Text" });
            _SpeichereLiesUndLoesche(new PrdpImplementation(), new Prdp { prdp_mandant = 1, prdp_key_prik = 1, prdp_key_prip = 2, prdp_ean_komponente = "3" });
            _SpeichereLiesUndLoesche(new PrskImplementation(), new Prsk { prsk_mandant = 1, prsk_key_prsk = 1, prsk_erstelldatum = DateTime.Today });
            _SpeichereLiesUndLoesche(new PrssImplementation(), new Prss { prss_mandant = 1, prss_key_prsk = 1, prss_key_prss = 2 });
            _SpeichereLiesUndLoesche(new PrspImplementation(), new Prsp { prsp_mandant = 1, prsp_key_prsk = 1, prsp_key_prss = 2, prsp_key_prsp = 3 });
        }

        /// <summary>
        /// Works for any table whose service implements IServiceBasis and whose element implements
        /// IAbbildung, so the cycle is written once.
        /// </summary>
        private void _SpeichereLiesUndLoesche<T>(IServiceBasis<T> service, T element) where T : IAbbildung
        {
            // Status Neu makes Speichere insert the element.
            element.Status = ElementStatus.Neu;
            Assert.False(service.Speichere(_Parameter, element).HatFehler());
            // Exactly one row, since the constructor emptied the table and only this element was
            // saved.
            T gelesen = Assert.Single(service.HoleAlle(_Parameter));
            // A list save with status Geloescht removes the row, and the empty read after it
            // confirms the delete.
            gelesen.Status = ElementStatus.Geloescht;
            Assert.False(service.SpeichereListe(_Parameter, new List<T> { gelesen }).HatFehler());
            Assert.Empty(service.HoleAlle(_Parameter));
        }
    }
}
