/*
 * Converts the platform's JSON into article data, books that data into sart one row per EAN, and
 * fills in known article keys, both on its own and through the retrieval task. Other tests cover a
 * platform that does not answer, and the import and export tasks. The tasks report through
 * Console.Error, which Log swaps for a StringWriter so each test can assert on the messages.
 * Artikel builds the input for the booking test, and Einstellungen gives a retrieval address where
 * nothing responds. Each test clears the tables it checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The shop-window retrieval (Tasks.Waka01) against the stand-in in stubs/ and the test database,
    /// and the shop-window import and exports.
    /// </summary>
    [Collection("Datenbank")]
    public class SchaufensterTests
    {
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };

        [Fact]
        public void AntwortDerPlattformGibtJeIdEinenArtikelMitSeinenEans()
        {
            // The first object lists its EANs under variants, and the second has a single
            // top-level gtin. The third holds only errmsg: it adds no article, and its text ends
            // up in the log.
            const string json = "[{\"id\":\"1\",\"producerGln\":\"4000000000017\",\"producerItemNumber\":\"A-100\",\"NAME\":\"Laufschuh\",\"producerVariation\":\"SCHWARZGLANZ\"," +
                                "\"colour\":\"schwarz\",\"variants\":[{\"gtin\":\"4001234567890\"},{\"gtin\":\"4001234567906\"}]}," +
                                "{\"id\":\"2\",\"producerItemNumber\":\"B-7\",\"gtin\":\"4009876543210\",\"name\":\"nach der GTIN\"},{\"errmsg\":\"Artikel X fehlt\"}]";
            List<SchaufensterArtikeldaten> liste = null;

            string log = Log(() => liste = new SchaufensterArtikeldatenAusJsonErsteller().Erstelle(_Parameter, json));

            Assert.Equal(new[] { "A-100", "B-7" }, liste.Select(a => a.Artikelnummer));
            Assert.Equal(new[] { "4001234567890", "4001234567906" }, liste[0].EanListe);
            Assert.Equal(new[] { "4009876543210" }, liste[1].EanListe);
            // producerVariation is cut to 10 characters: the 12-character value becomes
            // "SCHWARZGLA".
            Assert.Equal("SCHWARZGLA", liste[0].Ausfuehrung);
            Assert.Equal("Laufschuh", liste[0].Modell);
            // The model comes from the first object's NAME key. The second object's lowercase name
            // leaves Modell null.
            Assert.Null(liste[1].Modell);
            Assert.Contains("Artikel X fehlt", log);
        }

        [Fact]
        public void JedeEanWirdGebuchtNurGeaenderteZeilenBekommenEinNeuesDatum()
        {
            Datenbank.Ausfuehren("DELETE FROM sart");
            var aktualisierer = new SchaufensterAktualisierer();

            // The first run books one row per EAN: 4001 and 4002.
            Assert.False(aktualisierer.Aktualisiere(_Parameter, new[] { Artikel("schwarz", "4001", "4002") }).HatFehler());
            // Backdating every row lets the test tell which rows the second run rewrites.
            Datenbank.Ausfuehren("UPDATE sart SET sart_editdat = '2020-01-01'");
            // 4001 comes again with the same data, and 4002 now comes with colour weiss. The third
            // EAN, 25 characters long, yields the one error message and adds no row, so the count
            // stays at 2.
            var fehler = aktualisierer.Aktualisiere(_Parameter, new[] { Artikel("schwarz", "4001"), Artikel("weiss", "4002", new string('9', 25)) });

            Assert.Single(fehler.Fehlermeldungen);
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM sart"));
            // The unchanged row keeps its backdated edit date; only a row whose values differ gets
            // a new one.
            Assert.Equal("2020-01-01 schwarz", Datenbank.Wert("SELECT CONCAT(DATE(sart_editdat), ' ', sart_farbe) FROM sart WHERE sart_ean = '4001'"));
            Assert.Equal("weiss", Datenbank.Wert("SELECT sart_farbe FROM sart WHERE sart_ean = '4002' AND sart_editdat > '2020-01-01'"));
            // The 60-character model built by Artikel is stored cut to 50.
            Assert.Equal(new string('M', 50), Datenbank.Wert("SELECT sart_modell FROM sart WHERE sart_ean = '4002'"));
        }

        [Fact]
        public void AbrufBuchtDieArtikelDerPlattformJeEanUndFuelltBekannteArtikelschluessel()
        {
            Datenbank.Ausfuehren("DELETE FROM sart; DELETE FROM zast_mem_ean; DELETE FROM zast; DELETE FROM waka;");
            // Chain for the article key: EAN in zast_mem_ean, then zast 70, then waka (3, 5), then
            // wart 77. Only the third EAN is linked.
            Datenbank.Ausfuehren("INSERT INTO zast_mem_ean (zast_key_zast, zast_ean) VALUES (70, '4007000000036')");
            Datenbank.Ausfuehren("INSERT INTO zast (zast_key_zast, zast_key_wkat, zast_key_waka) VALUES (70, 3, 5)");
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_waka, waka_key_wart) VALUES (3, 5, 77)");

            string log = Log(() => new SchaufensterAbrufTaskAusfuehrer().FuehreAus(new Task(), _Parameter));

            // CONCAT_WS skips NULL, so only the linked EAN ends in ":77". SF-300 has no row and
            // shows up only in the log.
            Assert.Equal("4007000000012:SF-100:Laufschuh Lido 4007000000029:SF-100:Laufschuh Lido 4007000000036:SF-200:Regenjacke Nord:77",
                         Datenbank.Wert("SELECT GROUP_CONCAT(CONCAT_WS(':', sart_ean, sart_artnr, sart_modell, sart_key_wart) ORDER BY sart_ean SEPARATOR ' ') FROM sart"));
            Assert.Contains("Artikel SF-300 hat keine GTIN.", log);
        }

        [Fact]
        public void OhneAntwortDerPlattformWirdDerFehlerProtokolliertUndNichtsGebucht()
        {
            Datenbank.Ausfuehren("DELETE FROM sart");
            // The address from Einstellungen gets no answer, so the download throws a WebException
            // that is logged.
            var abrufer = new SchaufensterArtikeldatenAbrufer(new Einstellungen(), new UriAufrufer(), new SchaufensterArtikeldatenAusJsonErsteller());
            string fehler = null;

            string log = Log(() => fehler = new SchaufensterAbrufVerarbeiter(abrufer, new SchaufensterAktualisierer(), new SartImplementation()).Aktualisiere(_Parameter));

            // The result is the empty string, not null, even though nothing was downloaded. The
            // error goes to the log instead of the return value.
            Assert.Equal(string.Empty, fehler);
            Assert.Contains("System.Net.WebException", log);
            Assert.Contains("Es wurden 0 Schaufensterartikel heruntergeladen.", log);
            Assert.Equal(0L, Datenbank.Wert("SELECT COUNT(*) FROM sart"));
        }

        [Fact]
        public void SchaufensterImportUndEbgExportMeldenWasDemProgrammteilFehlt()
        {
            // Both tasks run inside one capture, so one log holds the messages of both.
            string log = Log(() =>
            {
                new SchaufensterImportTaskAusfuehrer().FuehreAus(new Task(), _Parameter);
                new ElvoNexSchaufensterExportTaskAusfuehrer().FuehreAus(new Task(), _Parameter);
            });

            Assert.Contains("Schaufensterimport: Quelle und Ziel des Imports sind im Programmteil nicht enthalten", log);
            Assert.Contains("EBG-Data Schaufensterexport: welche Daten in welches Ziel übergeben werden, ist im Programmteil nicht enthalten", log);
        }

        [Fact]
        public void SchaufensterExportLiestDieSeitDemLetztenLaufGeaendertenArtikelMitIhrenEans()
        {
            Datenbank.Ausfuehren("DELETE FROM sart; DELETE FROM wagr WHERE wagr_key_wart IN (77, 78)");
            // Row 3 was edited before the last run, and row 4 has no article key. The log line
            // below states the totals the export reaches for this mix of rows and wagr EANs.
            Datenbank.Ausfuehren("INSERT INTO sart (sart_key_sart, sart_key_wart, sart_ean, sart_editdat) VALUES (1, 77, NULL, '2024-01-01 09:00'), (2, 78, '4012', '2024-01-02'), (3, 78, '4013', '2023-12-31'), (4, NULL, '4014', '2024-01-02')");
            Datenbank.Ausfuehren("INSERT INTO wagr (wagr_key_wart, wagr_ean) VALUES (77, '4001'), (77, '4002'), (78, '4012'), (78, '4013')");

            // The last run time on the Task is the point from which the export reads changed
            // articles.
            string log = Log(() => new SchaufensterExportTaskAusfuehrer().FuehreAus(new Task { task_letzteausfuehrung = new DateTime(2024, 1, 1, 14, 30, 0) }, _Parameter));

            Assert.Contains("2 Artikel mit 3 EANs gelesen, aber nicht übergeben", log);
        }

        private static SchaufensterArtikeldaten Artikel(string farbe, params string[] eans)
        {
            // The GLN, article number and variation are fixed. Only colour and EANs vary between
            // calls, and the model is 60 characters long so truncation can be checked.
            return new SchaufensterArtikeldaten { Gln = "4000000000017", Artikelnummer = "A-100", Ausfuehrung = "SCHWARZ", Modell = new string('M', 60), Farbe = farbe, EanListe = eans.ToList() };
        }

        private static string Log(Action aufruf)
        {
            // The current writer is kept so it can be put back afterwards.
            var bisher = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                aufruf();
            }
            finally
            {
                // Restoring in finally also covers an exception from the call. That exception
                // still propagates, and later tests write to the real error stream again.
                Console.SetError(bisher);
            }
            return log.ToString();
        }

        /// <summary>Settings whose shop-window address has no server behind it.</summary>
        private class Einstellungen : IApplicationSettings
        {
            /// <summary>
            /// Nothing answers at this address, so any retrieval made with these settings fails.
            /// </summary>
            public string SchaufensterAbrufUri() { return "http://127.0.0.1:9/artikel?mandant=1"; }
            public string TransferPfadFuerEdifact() { return null; }
            public string BildpfadBasisFuerEdifact() { return null; }
            public string EintragFuerBteFtpTransferPfad() { return null; }
        }
    }
}
