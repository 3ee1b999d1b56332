/*
 * Saves and loads supplier catalogues and their assortments, hands out waiting catalogues for
 * processing one at a time, sets item status and keeps a file log, all against the shared test
 * database. The constructor clears every catalogue table and the file log and seeds one supplier
 * whose designation-swap flag is set, so each test starts from the same rows. _Katalog builds a
 * catalogue for that supplier, and the tests pass it to the services and then read the tables
 * directly through Datenbank. The Datenbank collection stops xUnit from running these tests in
 * parallel with the other classes that share those tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Xunit;

namespace Backend.Tests
{
    [Collection("Datenbank")]
    public class PricatTests
    {
        private readonly ServerParameter _Parameter = new ServerParameter { Editor = 7, UserId = "test" };

        /// <summary>
        /// xUnit creates a new instance for each test, so this reset runs before every single test.
        /// </summary>
        public PricatTests()
        {
            // Only the test supplier's wlie row is removed, so other suppliers in the database
            // stay. edli is emptied so the file-log test finds only its own entry.
            Datenbank.Ausfuehren("DELETE FROM prik; DELETE FROM prip; DELETE FROM prim; DELETE FROM prdp; DELETE FROM prsk; DELETE FROM prss; DELETE FROM prsp;" +
                                 "DELETE FROM wlie WHERE wlie_gln = '4000009'; DELETE FROM edli;");
            // The swap flag set here is what makes the first test expect prik_model_bez_getauscht
            // = 1 and item name and description exchanged.
            Datenbank.Ausfuehren("INSERT INTO wlie (wlie_gln, wlie_ModelBez_tauschen) VALUES ('4000009', 1)");
        }

        /// <summary>
        /// Every element is marked Neu, so Speichere inserts all of them. Each key adds one item,
        /// one detail and one display component linked to it by that key. For example, (1, 2) gives
        /// two of each, and (1, 1) gives a duplicate item key.
        /// </summary>
        private static Pricat _Katalog(params int[] pripKeys)
        {
            // No prik_key_prik is set here; the save has to assign one.
            var pricat = new Pricat { Kopf = new Prik { Status = ElementStatus.Neu, prik_gln_lieferant = "4000009", prik_format = "DCC", prik_erstelldatum = new DateTime(2024, 1, 15) } };
            foreach (int key in pripKeys)
            {
                pricat.Positionen.Add(new Prip { Status = ElementStatus.Neu, prip_key_prip = key, prip_artikelname = "Name" + key, prip_beschreibung = "Beschreibung" + key });
                pricat.Details.Add(new Prim { Status = ElementStatus.Neu, prim_key_prip = key, prim_form = "Form" });
                pricat.DisplayKomponenten.Add(new Prdp { Status = ElementStatus.Neu, prdp_key_prip = key, prdp_ean_komponente = "400" + key });
            }
            return pricat;
        }

        [Fact]
        public void KatalogWirdMitNeuemSchluesselUndGetauschtenNamenGespeichert()
        {
            var pricat = _Katalog(1, 2);

            Assert.False(new PricatImplementation().Speichere(_Parameter, pricat).HatFehler());

            // The key is read back from the same header object, so Speichere writes the generated
            // key into the instance it was given.
            int key = pricat.Kopf.prik_key_prik;
            Assert.True(key > 0);
            Assert.Equal(1L, Convert.ToInt64(Datenbank.Wert("SELECT prik_model_bez_getauscht FROM prik WHERE prik_key_prik = @p0", key)));
            // Item 1 was built with the name "Name1". Finding "Beschreibung1" here shows that name
            // and description were exchanged for this supplier.
            Assert.Equal("Beschreibung1", Datenbank.Wert("SELECT prip_artikelname FROM prip WHERE prip_key_prik = @p0 AND prip_key_prip = 1", key));
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM prim WHERE prim_key_prik = @p0", key));
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM prdp WHERE prdp_key_prik = @p0", key));
        }

        [Fact]
        public void EinFehlerhafterArtikelVerwirftDenGanzenKatalog()
        {
            // The second item repeats the key of the first: its insert fails inside the import transaction.
            var pricat = _Katalog(1, 1);

            // The failure surfaces as an exception, not as a result whose HatFehler is true.
            Assert.ThrowsAny<Exception>(() => new PricatImplementation().Speichere(_Parameter, pricat));

            // The header is missing as well as the items, so the header insert was rolled back
            // together with the failed item.
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM prik"));
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM prip"));
        }

        [Fact]
        public void SortimenteWerdenGespeichertUndWiederGeladen()
        {
            // This header is never saved. It carries the same supplier, catalogue number, document
            // number and creation date as the assortment header below, and LadeFuer is expected to
            // return that assortment for it.
            var katalog = new Prik { prik_gln_lieferant = "4000009", prik_format = "DCC", prik_katalognr = "K1", prik_dokumentennummer = "D1", prik_erstelldatum = new DateTime(2024, 1, 15) };
            var pricatSort = new PricatSort
            {
                Kopf = new Prsk { Status = ElementStatus.Neu, prsk_gln_lieferant = "4000009", prsk_katalognr = "K1", prsk_dokumentennummer = "D1", prsk_erstelldatum = katalog.prik_erstelldatum },
                Positionen = new List<PricatSortPosition>
                {
                    new PricatSortPosition
                    {
                        Sortiment = new Prss { Status = ElementStatus.Neu, prss_key_prss = 1, prss_ean_sortiment = "4001" },
                        Positionen = new List<Prsp> { new Prsp { Status = ElementStatus.Neu, prsp_key_prsp = 1, prsp_ean_position = "4002", prsp_menge = 3 } }
                    }
                }
            };

            Assert.False(new PricatSortImplementation().Speichere(_Parameter, pricatSort).HatFehler());
            var geladen = new PricatSortImplementation().LadeFuer(_Parameter, katalog);

            // The key assigned on save and written into pricatSort.Kopf must match the key of the
            // header that was loaded back.
            Assert.Equal(pricatSort.Kopf.prsk_key_prsk, geladen.Kopf.prsk_key_prsk);
            var sortiment = Assert.Single(geladen.Positionen);
            Assert.Equal("4001", sortiment.Sortiment.prss_ean_sortiment);
            Assert.Equal(3, Assert.Single(sortiment.Positionen).prsp_menge);
            // Loading positions by the loaded header gives the one assortment again, this time
            // through the position service.
            Assert.Single(new PricatSortPositionImplementation().LadeFuer(_Parameter, geladen.Kopf));
        }

        [Fact]
        public void DerAeltesteNeueKatalogWirdGesperrtUndNurEinmalAusgegeben()
        {
            // Catalogue 2 is the oldest with status 0, then catalogue 1. Catalogue 3 is older
            // still but has status 3, so it is never handed out.
            Datenbank.Ausfuehren("INSERT INTO prik (prik_key_prik, prik_erstelldatum, prik_status_verarbeitung) VALUES " +
                                 "(1, '2024-02-01', 0), (2, '2024-01-01', 0), (3, '2023-01-01', 3)");
            var service = new PrikImplementation();

            // Call order matters: the first call locks 2, so the second call returns 1. With both
            // locked, the third call finds nothing and returns null instead of throwing.
            Assert.Equal(2, service.HoleErstenAktivenKatalogFuerBearbeitung(_Parameter).prik_key_prik);
            Assert.Equal(1, service.HoleErstenAktivenKatalogFuerBearbeitung(_Parameter).prik_key_prik);
            Assert.Null(service.HoleErstenAktivenKatalogFuerBearbeitung(_Parameter));
            Assert.Equal((sbyte)EdifactDateiStatus.Gesperrt, Convert.ToSByte(Datenbank.Wert("SELECT prik_status_verarbeitung FROM prik WHERE prik_key_prik = 2")));
        }

        [Fact]
        public void ArtikelstatusUndHoechsterArtikelschluessel()
        {
            // Catalogue 6 has the highest item key (9). The maximum expected for catalogue 5 is 4,
            // so that lookup is limited to the given catalogue.
            Datenbank.Ausfuehren("INSERT INTO prip (prip_key_prik, prip_key_prip, prip_status) VALUES (5, 1, 0), (5, 4, 0), (6, 9, 0)");
            var service = new PripImplementation();

            // Only the pair (5, 4) is passed, so the update matches on both keys and leaves items
            // 1 and 9 alone.
            service.SetzeStatus(_Parameter, new List<Prip> { new Prip { prip_key_prik = 5, prip_key_prip = 4 } }, EdifactDateiStatus.Importiert);

            Assert.Equal(4, service.HoleMaxPripKeyFuerEinenPrikKey(_Parameter, 5));
            // Ordered by item key (1, 4, 9), this gives "0,3,0": Importiert is stored as 3 and the
            // other items keep 0.
            Assert.Equal("0,3,0", string.Join(",", service.HoleAlle(_Parameter).OrderBy(p => p.prip_key_prip).Select(p => p.prip_status)));
        }

        [Fact]
        public void DateiprotokollVermerktDateiUndLiefertDieErsteNachStatus()
        {
            var service = new EdliImplementation();

            // The new entry is found with status 0 and not with 3, so it is created with status 0.
            service.ErzeugeEintragFuer(_Parameter, "DCC_PRICAT_20240115.edi", new DateTime(2024, 1, 15));

            Assert.Equal("DCC_PRICAT_20240115.edi", service.HoleErstenDatensatzFuer(_Parameter, 0).edli_dateiname);
            Assert.Null(service.HoleErstenDatensatzFuer(_Parameter, 3));
        }
    }
}
