/*
 * Drives the EDIFACT import end to end against the shared test database. Each test writes sample
 * files into the configured transfer folder and registers each one with an edli row in status 0.
 * It then runs EdifactTaskAusfuehrer once and reads back the edli status and the prik, prip, prdp,
 * prsk, prss and prsp rows with SQL. CONCAT_WS packs several columns into one string, so one
 * assertion checks a whole row, with decimals in the four-place form the queries return.
 */
using System.IO;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The EdiffactImport task through the executor WebServiceFabrik gives for it: files in the EDIFACT
    /// transfer folder with their edli rows become staged catalogues and assortments.
    /// </summary>
    [Collection("Datenbank")]
    public class EdifactImportTests
    {
        /// <summary>
        /// Read once for the whole class; the helpers write into this folder and the import is run
        /// against the same setting.
        /// </summary>
        private static readonly string _Transfer = new ApplicationSettings().TransferPfadFuerEdifact();

        /// <summary>
        /// xUnit builds a new instance for every test, so this cleanup runs before each one, and a
        /// key of 1 or 2 in prip then means a position of the file the test just imported. Files
        /// left in the transfer folder are not removed; only the tables are emptied.
        /// </summary>
        public EdifactImportTests()
        {
            Datenbank.Ausfuehren("DELETE FROM edli; DELETE FROM prik; DELETE FROM prip; DELETE FROM prim; DELETE FROM prdp; DELETE FROM prsk; DELETE FROM prss; DELETE FROM prsp;");
            // CreateDirectory returns without error when the folder already exists, so repeated
            // runs need no check.
            Directory.CreateDirectory(_Transfer);
        }

        /// <summary>
        /// Stages one input. The content is the sample of the same name from EdifactTests.Beispiel
        /// unless inhalt is given, and the edli row sets status 0 and edli_IstSabu 0.
        /// </summary>
        private static void _LegeAb(string datei, string inhalt = null)
        {
            // WriteAllText overwrites a file of the same name left by an earlier test, so changed
            // content always replaces the sample on disk.
            File.WriteAllText(Path.Combine(_Transfer, datei), inhalt ?? File.ReadAllText(EdifactTests.Beispiel(datei)));
            // Status 0 is the value the failure test later resets every row to, so that files are
            // picked up again by the next pass.
            Datenbank.Ausfuehren("INSERT INTO edli (edli_dateiname, edli_dateidatum, edli_status, edli_IstSabu) VALUES (@p0, NOW(), 0, 0)", datei);
        }

        /// <summary>
        /// Runs one import pass with a fresh Task, mandant 1, editor 7 and user test; only the VED
        /// tests pass true for IposSelviro.
        /// </summary>
        private static void _FuehreAus(bool selviro = false)
        {
            new EdifactTaskAusfuehrer().FuehreAus(new Task(), new ServerParameter { Mandant = 1, Editor = 7, UserId = "test", IposSelviro = selviro });
        }

        /// <summary>
        /// Convert.ToSByte accepts whatever boxed integer type the query returns before the cast to
        /// EdifactDateiStatus. A missing edli row gives null, which ToSByte turns into 0.
        /// </summary>
        private static EdifactDateiStatus _Status(string datei)
        {
            return (EdifactDateiStatus)System.Convert.ToSByte(Datenbank.Wert("SELECT edli_status FROM edli WHERE edli_dateiname = @p0", datei));
        }

        /// <summary>
        /// Hands back the first value of the query unchanged, so a string assertion only matches
        /// when the query itself yields text.
        /// </summary>
        private static object _Wert(string sql)
        {
            return Datenbank.Wert(sql);
        }

        [Fact]
        public void DccPricatWirdKatalog()
        {
            _LegeAb("DCC_PRICAT_20240115.edi");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("DCC_PRICAT_20240115.edi"));
            // The constructor leaves prik empty, so the single catalogue of this file is the only
            // row and the query needs no WHERE.
            Assert.Equal("DCC|KAT-2024-01|DE|4012345000009", _Wert("SELECT CONCAT_WS('|', prik_format, prik_katalognr, prik_verkaufsland, prik_gln_lieferant) FROM prik"));
            // The expected description contains ':' and '+', which are EDIFACT separators, so they
            // must arrive as text and not split the element. Prices come back with four places,
            // 25.5000 and 59.9500.
            Assert.Equal("Jeans Slim Fit|5-Pocket: Jeans mit Stretch+Komfort|25.5000|59.9500|TR|2024", _Wert("SELECT CONCAT_WS('|', prip_artikelname, prip_beschreibung, prip_ek_brutto, prip_vk_soll, prip_ursprungsland, prip_saison_jahr) FROM prip WHERE prip_key_prip = 1"));
            // Position 2 has its own size and origin country DE, unlike the TR of position 1, so
            // values must not carry over from one position to the next.
            Assert.Equal("34|DE", _Wert("SELECT CONCAT_WS('|', prip_lief_groesse, prip_ursprungsland) FROM prip WHERE prip_key_prip = 2"));
        }

        [Fact]
        public void EccPricatWirdKatalog()
        {
            _LegeAb("DE_ECC_PRICAT_20240115.edi");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("DE_ECC_PRICAT_20240115.edi"));
            Assert.Equal("ECC|DE", _Wert("SELECT CONCAT_WS('|', prik_format, prik_verkaufsland) FROM prik"));
            // The ECC sample fills the picture name and both colour fields, alongside
            // prip_beschreibung.
            Assert.Equal("4711.jpg|450|DB01|Fuenf-Pocket-Jeans", _Wert("SELECT CONCAT_WS('|', prip_bildname, prip_eas_farbe, prip_lief_farbe, prip_beschreibung) FROM prip WHERE prip_key_prip = 1"));
        }

        [Fact]
        public void FunPricatWirdKatalog()
        {
            _LegeAb("FUN_PRICAT_20240115.edi");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("FUN_PRICAT_20240115.edi"));
            Assert.Equal("FUN|CAT-2024-01|NL", _Wert("SELECT CONCAT_WS('|', prik_format, prik_katalognr, prik_verkaufsland) FROM prik"));
            // prip_mwst_proz is stored with four decimals like the prices, 21 giving 21.0000.
            Assert.Equal("Jeans Slim|600|Blue|NL|21.0000", _Wert("SELECT CONCAT_WS('|', prip_artikelname, prip_eas_farbe, prip_lief_farbe_bez, prip_ursprungsland, prip_mwst_proz) FROM prip"));
        }

        [Fact]
        public void VedPricatWirdKatalogMitDisplaykomponenten()
        {
            _LegeAb("VED_PRICAT_20240115.edi");
            // IposSelviro is set here; the asserted Selviro article number and display component
            // rows come from this pass.
            _FuehreAus(selviro: true);

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("VED_PRICAT_20240115.edi"));
            Assert.Equal("VED|KAT-2024", _Wert("SELECT CONCAT_WS('|', prik_format, prik_katalognr) FROM prik"));
            // Position 1 is the display article: flag 1, a Selviro article number and prip_laenge
            // 30.5000.
            Assert.Equal("S-4711|1|30.5000", _Wert("SELECT CONCAT_WS('|', prip_selviro_artnr, prip_displayartikel, prip_laenge) FROM prip WHERE prip_key_prip = 1"));
            // Position 2's EAN is expected as a thirteen-character string with leading zeros.
            Assert.Equal("0000000004711", _Wert("SELECT prip_ean FROM prip WHERE prip_key_prip = 2"));
            // The single prdp row ties its component EAN to prip 1, the display article checked
            // above.
            Assert.Equal("1|4012345678918", _Wert("SELECT CONCAT_WS('|', prdp_key_prip, prdp_ean_komponente) FROM prdp"));
        }

        [Fact]
        public void MengenMitDezimalpunktGeltenAuchUnterDeutscherKultur()
        {
            // Saved so the finally block can restore it even when an import throws, leaving the
            // thread's culture as it was for later code.
            var kultur = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the dot is a group separator, so decimal.Parse("1.5") there gives 15
            // instead of 1.5; a culture-bound parser would store the wrong quantity.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                foreach (var datei in new[] { "DCC_PRICAT_20240115.edi", "DE_ECC_PRICAT_20240115.edi", "FUN_PRICAT_20240115.edi", "VED_PRICAT_20240115.edi" })
                {
                    // Every ':6'' ending in the sample becomes ':1.5'', so quantities written as 6
                    // now carry a decimal point.
                    _LegeAb(datei, File.ReadAllText(EdifactTests.Beispiel(datei)).Replace(":6'", ":1.5'"));
                    // Each file gets its own pass; the edli rows of earlier files stay in the
                    // table during the loop.
                    _FuehreAus(selviro: datei.StartsWith("VED"));
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultur;
            }

            // Four distinct prik keys with a non-zero prip_vpe1 show that every format stored the
            // changed quantity. A maximum of 1.5000, not 15.0000, shows that the dot was read as
            // the decimal point.
            Assert.Equal("4|1.5000", _Wert("SELECT CONCAT_WS('|', COUNT(DISTINCT prip_key_prik), MAX(prip_vpe1)) FROM prip WHERE prip_vpe1 <> 0"));
        }

        [Fact]
        public void DccSortimentWirdPrskPrssUndPrsp()
        {
            _LegeAb("DCC_PRICATSORT_20240115.edi");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("DCC_PRICATSORT_20240115.edi"));
            Assert.Equal("DCC|KAT-2024-01|CAT-2024-01", _Wert("SELECT CONCAT_WS('|', prsk_format, prsk_katalognr, prsk_dokumentennummer) FROM prsk"));
            // prss_gesamtmenge 12 and prss_ek_brutto_gesamt 120.0000 are totals over the
            // assortment.
            Assert.Equal("4012345000101|2|12|120.0000", _Wert("SELECT CONCAT_WS('|', prss_ean_sortiment, prss_mindestbestellmenge, prss_gesamtmenge, prss_ek_brutto_gesamt) FROM prss"));
            // Two prsp positions whose quantities add up to 12, matching prss_gesamtmenge above.
            Assert.Equal("2|12", _Wert("SELECT CONCAT_WS('|', COUNT(*), SUM(prsp_menge)) FROM prsp"));
        }

        [Fact]
        public void EccSortimentRechnetDieGesamtmengeNach()
        {
            _LegeAb("DE_ECC_PRICATSORT_20240115.edi");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("DE_ECC_PRICATSORT_20240115.edi"));
            Assert.Equal("ECC", _Wert("SELECT prsk_format FROM prsk"));
            // The subquery counts every prsp row, so one string checks the stored total of 12
            // together with the two positions it is made from.
            Assert.Equal("12|2", _Wert("SELECT CONCAT_WS('|', prss_gesamtmenge, (SELECT COUNT(*) FROM prsp)) FROM prss"));
        }

        [Fact]
        public void FashionUnitedDateiWirdKatalog()
        {
            _LegeAb("FU_20240115.PRI");
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Importiert, _Status("FU_20240115.PRI"));
            // DATE() drops any time part, so the validity bounds compare as plain dates.
            Assert.Equal("FU|CAT2024-01|NL|2024-01-01|2024-09-30", _Wert("SELECT CONCAT_WS('|', prik_format, prik_katalognr, prik_verkaufsland, DATE(prik_gueltig_von), DATE(prik_gueltig_bis)) FROM prik"));
            Assert.Equal("8712345678906|ART-100|25.5000|59.9500|21.0000", _Wert("SELECT CONCAT_WS('|', prip_ean, prip_lief_artnr, prip_ek_brutto, prip_vk_soll, prip_mwst_proz) FROM prip"));
        }

        [Fact]
        public void SchonImportierteUndKaputteDateienWerdenFehlerhaftDieAnderenImportiert()
        {
            // The first pass imports the FU file and creates its catalogue.
            _LegeAb("FU_20240115.PRI");
            _FuehreAus();
            // Resetting every status to 0 queues the FU file again, so the next pass meets a file
            // that has already been imported.
            Datenbank.Ausfuehren("UPDATE edli SET edli_status = 0");
            // Content written directly instead of a sample; the test expects the import to mark it
            // as faulty.
            _LegeAb("KAPUTT.edi", "UNB+UNOC:3+4012345000009:14+4098765000002:14+240115:1030+X'UNH+1+PRICAT:D:96A:UN:EAN008'BGM+9");
            _LegeAb("DCC_PRICAT_20240115.edi");

            // A single pass handles all three files, so a failing file must not keep the DCC file
            // from being imported.
            _FuehreAus();

            Assert.Equal(EdifactDateiStatus.Fehlerhaft, _Status("FU_20240115.PRI"));
            Assert.Equal(EdifactDateiStatus.Fehlerhaft, _Status("KAPUTT.edi"));
            Assert.Equal(EdifactDateiStatus.Importiert, _Status("DCC_PRICAT_20240115.edi"));
            // Two prik rows remain, the FU catalogue from the first pass and the DCC one; neither
            // the repeated file nor KAPUTT.edi adds one.
            Assert.Equal(2L, _Wert("SELECT COUNT(*) FROM prik"));
        }
    }
}
