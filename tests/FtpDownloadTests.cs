/*
 * Runs the FTP download tasks and clients against a local FTP server and the test database. The
 * server's files live under FtpWurzel, so tests write and inspect them directly on disk. Each test
 * lays files into a server folder and inserts a wftp row describing the connection. It then runs a
 * task executor or client and checks the local folders, the server folder and the database. The
 * constructor wipes the local tree and the wftp table, so each test starts from the same state.
 * Tasks report through stderr, which _FuehreAus captures for assertions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ElvoNex.FTP;
using ElvoNex.Implementationen.WebService;
using ElvoNex.Implementationen.WebService.CsvImport;
using ElvoNex.Implementationen.WebService.FTP;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The FTP downloads against the stand-in stubs/ftp-start.sh (127.0.0.1:2121, root
    /// /tmp/backend-ftp) and the test database.
    /// </summary>
    [Collection("Datenbank")]
    public class FtpDownloadTests
    {
        /// <summary>
        /// The directory the FTP server serves. A folder name passed to _LegeAufServer is also the
        /// wftp_pfad of the connection.
        /// </summary>
        private const string FtpWurzel = "/tmp/backend-ftp";
        /// <summary>
        /// Mandant 1 here is what the database checks below filter on, for example prik_mandant =
        /// 1.
        /// </summary>
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };
        // The folders of tests/App.config: TransferPfadFuerEdifact, BildpfadBasisFuerEdifact, EintragFuerBteFtpTransferPfad.
        private const string Transfer = "/tmp/backend-tests/transfer";
        private const string Bilder = "/tmp/backend-tests/bilder";
        private const string Bte = "/tmp/backend-tests/bte";
        /// <summary>
        /// The target folder for the tests that call a client's Download directly, without a task.
        /// </summary>
        private readonly string _Ziel = "/tmp/backend-tests/ftp-ziel";

        /// <summary>
        /// xUnit creates a new instance per test, so this setup runs before every test.
        /// </summary>
        public FtpDownloadTests()
        {
            // Deleting the whole tree empties the transfer, image and BTE folders too. Only _Ziel
            // is recreated here; the others must be created by the code under test.
            if (Directory.Exists("/tmp/backend-tests")) Directory.Delete("/tmp/backend-tests", true);
            Directory.CreateDirectory(_Ziel);
            // Clears every connection, so a task only sees the rows the current test inserts.
            Datenbank.Ausfuehren("DELETE FROM wftp");
        }

        /// <summary>Führt den Task aus und gibt das Protokoll (stderr) des Laufs zurück.</summary>
        private string _FuehreAus(ITaskAusfuehrer ausfuehrer, DateTime? letzteAusfuehrung = null)
        {
            var protokoll = new StringWriter();
            var stderr = Console.Error;
            // Swaps stderr for a StringWriter so the task's log can be returned as text.
            Console.SetError(protokoll);
            try
            {
                // A null task_letzteausfuehrung is the default. The image test passes a time so
                // only later changes count.
                ausfuehrer.FuehreAus(new Task { task_letzteausfuehrung = letzteAusfuehrung }, _Parameter);
            }
            finally
            {
                // Restored in finally so a throwing task does not leave stderr redirected for
                // later tests.
                Console.SetError(stderr);
            }
            return protokoll.ToString();
        }

        private static string[] _Dateien(string ordner)
        {
            var dateien = Directory.GetFiles(ordner);
            // Sorting makes the comparison with expected arrays independent of the order the file
            // system lists files.
            Array.Sort(dateien);
            // Only the file names are kept. Files in subfolders are not listed.
            return Array.ConvertAll(dateien, Path.GetFileName);
        }

        /// <summary>Leert den Ordner auf dem Server und legt die Dateien (Name, Inhalt) in Windows-1252 hinein.</summary>
        private static void _LegeAufServer(string ordner, params string[] namenUndInhalte)
        {
            // The folder is recreated empty, so files from an earlier test do not leak in.
            var pfad = Path.Combine(FtpWurzel, ordner);
            if (Directory.Exists(pfad)) Directory.Delete(pfad, true);
            Directory.CreateDirectory(pfad);
            // The arguments come in pairs of name and content, so an odd count would fail at i +
            // 1. Calling it with no pairs just empties the folder.
            for (int i = 0; i < namenUndInhalte.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(pfad, namenUndInhalte[i]), namenUndInhalte[i + 1], Encoding.GetEncoding(1252));
            }
        }

        private static void _LegeVerbindungAn(int id, byte typ, string ordner, bool loeschen, bool doppelte = false, bool passiv = true, string ersteller = null, string bezeichnung = null)
        {
            Datenbank.Ausfuehren("INSERT INTO wftp (wftp_id, wftp_server, wftp_pfad, wftp_username, wftp_passwort, wftp_passiv, wftp_typ, wftp_loeschen, wftp_doppelte_dateinamen, wftp_ersteller, wftp_bezeichnung, wftp_IstSabu) VALUES (@p0, '127.0.0.1:2121', @p1, 'lieferant', 'geheim', @p2, @p3, @p4, @p5, @p6, @p7, 1)",
                id, ordner, passiv, typ, loeschen, doppelte, ersteller, bezeichnung);
        }

        [Fact]
        public void PricatArtikelImportieren_LaedtEdiUndPriDateienInDenTransferordnerUndTraegtSieInEdliEin()
        {
            // Only the .edi and .PRI files are expected to be picked up, and notiz.txt must stay.
            // An empty content is allowed.
            _LegeAufServer("pricat", "ABC_2024.edi", "UNA", "XYZ.PRI", "UNB", "notiz.txt", "");
            // Active mode with deletion on the server.
            _LegeVerbindungAn(51, 1, "pricat", loeschen: true, passiv: false);
            // Removes earlier edli rows for these names so the count below is exactly 2.
            Datenbank.Ausfuehren("DELETE FROM edli WHERE edli_dateiname IN ('ABC_2024.edi', 'XYZ.PRI')");

            _FuehreAus(new PricatDownloadTaskAusfuehrer());

            Assert.Equal(new[] { "ABC_2024.edi", "XYZ.PRI" }, _Dateien(Transfer));
            // Each downloaded file gets one edli row with status 0 and edli_IstSabu = 1.
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM edli WHERE edli_dateiname IN ('ABC_2024.edi', 'XYZ.PRI') AND edli_status = 0 AND edli_IstSabu = 1"));
            // Because loeschen is true, the downloaded files are removed from the server and only
            // the ignored file remains.
            Assert.Equal(new[] { "notiz.txt" }, _Dateien(Path.Combine(FtpWurzel, "pricat")));
        }

        /// <summary>
        /// The header's column order must match the value order in _CsvZeile.
        /// </summary>
        private const string CsvKopf = "prip_marke,prip_herst_artnr,prip_lief_artnr,prip_artikelname,prik_name,prip_gln_hersteller,prip_ean,prip_lief_groesse,prip_lief_gg,prip_beschreibung,prip_lief_farbe,prip_lief_farbe_bez,prip_eas_farbe,prip_lief_material,prip_bildname,prip_saison_info,prip_saison_parameter,prip_saison_name,prip_saison_jahr,prip_ek_waer,prip_ek_brutto,prip_vk_waer,prip_vk_soll,prip_mwst_proz,prip_material_id,prip_lief_weite,prip_wgru_eas,WG\n";

        private static string _CsvZeile(string ean, string ekBrutto)
        {
            // The size is written with a ½ character. The import stores it as "42,5". ekBrutto
            // uses a dot as decimal mark.
            return $"\"ACME\",\"A-100\",\"L-100\",\"Laufschuh\",\"Sommer\",\"4000000000017\",\"{ean}\",\"42½\",\"GG1\",\"Schuh\",\"01\",\"schwarz\",\"1\",\"Leder\",\"A-100.jpg\",\"\",\"\",\"STANDARD\",\"2024\",\"EUR\",\"{ekBrutto}\",\"EUR\",\"29.95\",\"19\",\"\",\"\",\"123\",\"WG\"\n";
        }

        [Fact]
        public void CsvDownload_SpeichertDieNeuestePreisdateiAlsKatalogUndBenenntSieUm()
        {
            // The two files are dated 20240101 and 20240105 in their names. Only the newer one may
            // be imported.
            _LegeAufServer("csv", "preise_20240101.txt", CsvKopf + _CsvZeile("4001234567890", "1.00"),
                "preise_20240105.txt", CsvKopf + _CsvZeile("4001234567890", "12.50") + _CsvZeile("4001234567906", "12.50"));
            _LegeVerbindungAn(52, 5, "csv", loeschen: false);
            // Removes catalogs and positions of this manufacturer GLN left from earlier runs.
            Datenbank.Ausfuehren("DELETE FROM prik WHERE prik_gln_hersteller = '4000000000017'; DELETE FROM prip WHERE prip_gln_hersteller = '4000000000017'");

            _FuehreAus(new CsvDownloadTaskAusfuehrer());

            // After a successful import the local copy is renamed to .OLD in Transfer/CSV.
            Assert.Equal(new[] { "preise_20240105.OLD" }, _Dateien(Path.Combine(Transfer, "CSV")));
            // The catalog keeps the original .txt name, not the renamed one.
            Assert.Equal("preise_20240105.txt", Datenbank.Wert("SELECT prik_dateiname FROM prik WHERE prik_gln_hersteller = '4000000000017' AND prik_status_verarbeitung = 0 AND prik_mandant = 1"));
            // Only the newer file counts: 12.50 + 12.50 = 25. Had the older file been imported
            // too, its 1.00 would raise the sum.
            Assert.Equal(25m, Datenbank.Wert("SELECT SUM(prip_ek_brutto) FROM prip JOIN prik ON prik_key_prik = prip_key_prik WHERE prik_gln_hersteller = '4000000000017' AND prip_mandant = 1"));
            Assert.Equal("42,5", Datenbank.Wert("SELECT MAX(prip_lief_groesse) FROM prip WHERE prip_gln_hersteller = '4000000000017'"));
        }

        [Fact]
        public void CsvDownload_MeldetEinenWertDerSichNichtLesenLaesst()
        {
            // "zwölf" cannot be read as a price, so building the position must fail.
            _LegeAufServer("csv", "preise_20240105.txt", CsvKopf + _CsvZeile("4001234567890", "zwölf"));
            _LegeVerbindungAn(52, 5, "csv", loeschen: false);

            var protokoll = _FuehreAus(new CsvDownloadTaskAusfuehrer());

            // The failure names the field in the log rather than throwing out of the task.
            Assert.Contains("Fehler beim prip erstellen für prip_ek_brutto", protokoll);
            // A failed file keeps its .txt name, so it is not marked as done.
            Assert.Equal(new[] { "preise_20240105.txt" }, _Dateien(Path.Combine(Transfer, "CSV")));
        }

        [Fact]
        public void EkSetImport_FuelltWesaUndWeskUndSetztDieEkSetKennzeichenDerKatalogartikel()
        {
            // The article file is semicolon-separated and unquoted. The customer file has quoted
            // fields.
            _LegeAufServer("ekset", "TARTEKSET_DCC.csv", "4000000000017;KAT1;A-100;EK1\n", "TCUSTEKSET_DCC.csv", "\"4000000000017\";\"4300000000011\";\"M-1\";\"EK1\";\"1\"\n");
            _LegeVerbindungAn(53, 2, "ekset", loeschen: true);
            // Catalog 9001 has A-100 with waka_ek_set 0 and B-200 with waka_ek_set 1.
            Datenbank.Ausfuehren("DELETE FROM wkat WHERE wkat_key_wkat = 9001; DELETE FROM waka WHERE waka_key_wkat = 9001");
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr) VALUES (9001, '4000000000017', 'KAT1')");
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr, waka_ek_set) VALUES (9001, 1, 1, 'A-100', 0), (9001, 2, 2, 'B-200', 1)");

            _FuehreAus(new EkSetImportTaskAusfuehrer());

            Assert.Equal("4000000000017/KAT1/A-100/EK1/1", Datenbank.Wert("SELECT GROUP_CONCAT(CONCAT_WS('/', wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ)) FROM wesa"));
            Assert.Equal("4300000000011/M-1/EK1", Datenbank.Wert("SELECT GROUP_CONCAT(CONCAT_WS('/', wesk_gln_filiale, wesk_mitgliedsnr, wesk_ekset)) FROM wesk"));
            // A-100 is listed in the article file and is now flagged. B-200 is not listed and
            // loses its flag.
            Assert.Equal("A-100", Datenbank.Wert("SELECT GROUP_CONCAT(waka_artnr) FROM waka WHERE waka_key_wkat = 9001 AND waka_ek_set = 1"));
            // Both processed files are moved to EkSets/Old with the .OLD extension.
            Assert.Equal(new[] { "TARTEKSET_DCC.OLD", "TCUSTEKSET_DCC.OLD" }, _Dateien(Path.Combine(Transfer, "EkSets", "Old")));
        }

        [Fact]
        public void EkSetImport_MeldetEineFehlendeDateiUndLaesstWesaStehen()
        {
            // Only the article file exists, so the import has to stop for the missing customer
            // file.
            _LegeAufServer("ekset", "TARTEKSET_DCC.csv", "4000000000017;KAT2;B-200;EK2\n");
            _LegeVerbindungAn(53, 2, "ekset", loeschen: true);
            // Fills wesa with one row to show that it is not replaced when the import stops.
            Datenbank.Ausfuehren("DELETE FROM wesa; INSERT INTO wesa (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ) VALUES ('4000000000017', 'KAT1', 'A-100', 'EK1', '1')");

            var protokoll = _FuehreAus(new EkSetImportTaskAusfuehrer());

            Assert.Contains("Die Datei der KundenEkSets ist nicht vorhanden.", protokoll);
            Assert.Equal(1L, Datenbank.Wert("SELECT COUNT(*) FROM wesa WHERE wesa_artikelnr = 'A-100'"));
            // The article file stays in EkSets under its original name.
            Assert.Equal(new[] { "TARTEKSET_DCC.csv" }, _Dateien(Path.Combine(Transfer, "EkSets")));
        }

        [Fact]
        public void SelviroLangtextImport_SchreibtNeueUndGeaenderteLangtexteInWaob()
        {
            _LegeAufServer("langtexte");
            // Written in UTF-8 rather than through _LegeAufServer, which would use Windows-1252.
            // The text holds umlauts, ß and "<".
            File.WriteAllText(Path.Combine(FtpWurzel, "langtexte", "langtexte_01.csv"), "SelviroArtikelnummer;Grunddatentext;Warnhinweise\n\"S-1\";\"Ball Größe 5\";\"Nicht für Kinder < 3\"\n\"S-2\";\"Neuer Text\";\"\"\n", Encoding.UTF8);
            _LegeVerbindungAn(54, 5, "langtexte", loeschen: true, ersteller: "VED", bezeichnung: "VEDESLANGTEXT");
            // S-2 already exists with an old text, while S-1 is new. This tests both insert and
            // update.
            Datenbank.Ausfuehren("DELETE FROM waob WHERE waob_selviro_artnr IN ('S-1', 'S-2'); INSERT INTO waob (waob_selviro_artnr, waob_grunddatentext, waob_text) VALUES ('S-2', 'Alter Text', 'Alter Text')");
            var ausfuehrer = new SelviroLangtextImportTaskAusfuehrer();

            _FuehreAus(ausfuehrer);

            Assert.True(ausfuehrer.ExportErfolgreich);
            // waob_text joins Grunddatentext and Warnhinweise with "<br>" and HTML-encodes both.
            // For example, ö becomes &ouml;, ß becomes &szlig; and < becomes &lt;.
            Assert.Equal("Ball Gr&ouml;&szlig;e 5<br>Nicht f&uuml;r Kinder &lt; 3", Datenbank.Wert("SELECT waob_text FROM waob WHERE waob_selviro_artnr = 'S-1'"));
            // The existing S-2 row is updated in place.
            Assert.Equal("Neuer Text", Datenbank.Wert("SELECT waob_grunddatentext FROM waob WHERE waob_selviro_artnr = 'S-2'"));
            Assert.Equal(new[] { "langtexte_01.OLD" }, _Dateien(Path.Combine(Transfer, "Langtexte")));
        }

        [Fact]
        public void BildDownload_LaedtDieBilderGeaenderterKatalogartikelMitMiniaturbildUndMeldetFehlende()
        {
            // On the server, images sit under <GLN>/Bilder.
            Directory.CreateDirectory(Path.Combine(FtpWurzel, "bilder", "4000000000017", "Bilder"));
            using (var bild = new Bitmap(300, 200))
            {
                // A 300×200 JPEG, so the thumbnail size below can be checked.
                bild.Save(Path.Combine(FtpWurzel, "bilder", "4000000000017", "Bilder", "A-100.jpg"), ImageFormat.Jpeg);
            }
            _LegeVerbindungAn(55, 3, "bilder", loeschen: false, ersteller: "ElvoNexCom");
            Datenbank.Ausfuehren("DELETE FROM wkat WHERE wkat_key_wkat IN (9101, 9102); DELETE FROM waka WHERE waka_key_wkat IN (9101, 9102)");
            // Catalog 9101 was edited now and 9102 long ago. With a last run one day back, only
            // 9101 counts as changed.
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_format, wkat_editdat) VALUES (9101, '4000000000017', 'ElvoNexCom', NOW()), (9102, '4000000000024', 'ElvoNexCom', '2020-01-01')");
            // Only A-100.jpg exists on the server, so B-200.jpg is the one reported missing. C-300
            // belongs to the unchanged catalog.
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_bildname) VALUES (9101, 1, 1, 'A-100.jpg'), (9101, 2, 2, 'B-200.jpg'), (9102, 3, 3, 'C-300.jpg')");
            var ausfuehrer = new BildDownloadTaskAusfueher();

            var protokoll = _FuehreAus(ausfuehrer, DateTime.Now.AddDays(-1));

            Assert.True(ausfuehrer.ExportErfolgreich);
            // Only the top level is listed, so the klein subfolder does not appear here.
            Assert.Equal(new[] { "A-100.jpg" }, _Dateien(Path.Combine(Bilder, "4000000000017")));
            using (var klein = Image.FromFile(Path.Combine(Bilder, "4000000000017", "klein", "A-100.jpg")))
            {
                // The thumbnail halves 300×200 to 150×100, keeping the aspect ratio.
                Assert.Equal(new[] { 150, 100 }, new[] { klein.Width, klein.Height });
            }
            // The log line is matched literally, including its spelling.
            Assert.Contains("ElvoNexCom: 1 Dateien übetragen, 1 nicht gefunden.", protokoll);
            // No folder is created for the unchanged catalog.
            Assert.False(Directory.Exists(Path.Combine(Bilder, "4000000000024")));
        }

        [Fact]
        public void BteDownload_LaedtPriDateienInDenOrdnerDerVerbindung()
        {
            // Only the .pri file may be downloaded.
            _LegeAufServer("bte", "K1.pri", "UNA", "x.edi", "");
            _LegeVerbindungAn(42, 6, "bte", loeschen: false);

            // Calls the preparer directly and checks its returned error object instead of a log.
            var fehler = new BteDownloadAufbereiter().Download(_Parameter);

            Assert.False(fehler.HatFehler());
            // The target subfolder is the connection id padded to six digits: 42 becomes "000042".
            Assert.Equal(new[] { "K1.pri" }, _Dateien(Path.Combine(Bte, "000042")));
        }

        [Fact]
        public void EineSchonGeladeneDateiWirdNurMitErlaubtenDoppeltenNamenNeuBenannt()
        {
            // KAT.edi already exists locally, so the server's KAT.edi collides by name.
            _LegeAufServer("pricat", "KAT.edi", "neu");
            File.WriteAllText(Path.Combine(_Ziel, "KAT.edi"), "alt");
            // Connection 41 forbids duplicate names and connection 42 allows them. Both read the
            // same server folder.
            _LegeVerbindungAn(41, 1, "pricat", loeschen: true, doppelte: false, passiv: false);
            _LegeVerbindungAn(42, 1, "pricat", loeschen: true, doppelte: true);
            var client = new FtpClient(new WftpFtpKonfiguration(), new DateiBasisOperationen());
            var namen = new List<string>();
            // The event collects the names of files the client actually writes.
            client.SchreibeDenDateinamen += namen.Add;

            Assert.False(client.Download(41, _Ziel, _Parameter).HatFehler());
            // With duplicates forbidden, the colliding file is skipped without being reported.
            Assert.Empty(namen);
            // A skipped file stays on the server even though deletion is enabled.
            Assert.True(File.Exists(Path.Combine(FtpWurzel, "pricat", "KAT.edi")));

            Assert.False(client.Download(42, _Ziel, _Parameter).HatFehler());
            // With duplicates allowed, the file is saved with "_1" before the extension.
            Assert.Equal(new[] { "KAT_1.edi" }, namen);
            Assert.Equal("alt", File.ReadAllText(Path.Combine(_Ziel, "KAT.edi")));
            Assert.Equal("neu", File.ReadAllText(Path.Combine(_Ziel, "KAT_1.edi")));
            // Only the file that was actually downloaded is deleted from the server.
            Assert.False(File.Exists(Path.Combine(FtpWurzel, "pricat", "KAT.edi")));
        }

        [Fact]
        public void VonDenPreisdateienWirdNurDieNeuesteGeladenUndDieAnderenGeloescht()
        {
            // Two dated .txt files and an unrelated PDF.
            _LegeAufServer("csv", "preise_20240101.txt", "", "preise_20240105.txt", "", "liesmich.pdf", "");
            _LegeVerbindungAn(43, 5, "csv", loeschen: true);
            var client = new CsvFtpClient(new CsvFtpKonfiguration(), new DateiBasisOperationen());

            Assert.False(client.Download(43, _Ziel, _Parameter).HatFehler());

            // Only the newest price file is downloaded.
            Assert.Equal(new[] { Path.Combine(_Ziel, "preise_20240105.txt") }, Directory.GetFiles(_Ziel));
            // The older price file and the downloaded newest one are both removed from the server.
            // The PDF is left untouched.
            Assert.Equal(new[] { Path.Combine(FtpWurzel, "csv", "liesmich.pdf") }, Directory.GetFiles(Path.Combine(FtpWurzel, "csv")));
        }
    }
}
