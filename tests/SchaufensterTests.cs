using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.WebService.Schaufenster;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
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
            const string json = "[{\"id\":\"1\",\"producerGln\":\"4000000000017\",\"producerItemNumber\":\"A-100\",\"NAME\":\"Laufschuh\",\"producerVariation\":\"SCHWARZGLANZ\"," +
                                "\"colour\":\"schwarz\",\"variants\":[{\"gtin\":\"4001234567890\"},{\"gtin\":\"4001234567906\"}]}," +
                                "{\"id\":\"2\",\"producerItemNumber\":\"B-7\",\"gtin\":\"4009876543210\",\"name\":\"nach der GTIN\"},{\"errmsg\":\"Artikel X fehlt\"}]";
            List<SchaufensterArtikeldaten> liste = null;

            string log = Log(() => liste = new SchaufensterArtikeldatenAusJsonErsteller().Erstelle(_Parameter, json));

            Assert.Equal(new[] { "A-100", "B-7" }, liste.Select(a => a.Artikelnummer));
            Assert.Equal(new[] { "4001234567890", "4001234567906" }, liste[0].EanListe);
            Assert.Equal(new[] { "4009876543210" }, liste[1].EanListe);
            Assert.Equal("SCHWARZGLA", liste[0].Ausfuehrung);
            Assert.Equal("Laufschuh", liste[0].Modell);
            Assert.Null(liste[1].Modell);
            Assert.Contains("Artikel X fehlt", log);
        }

        [Fact]
        public void JedeEanWirdGebuchtNurGeaenderteZeilenBekommenEinNeuesDatum()
        {
            Datenbank.Ausfuehren("DELETE FROM sart");
            var aktualisierer = new SchaufensterAktualisierer();

            Assert.False(aktualisierer.Aktualisiere(_Parameter, new[] { Artikel("schwarz", "4001", "4002") }).HatFehler());
            Datenbank.Ausfuehren("UPDATE sart SET sart_editdat = '2020-01-01'");
            var fehler = aktualisierer.Aktualisiere(_Parameter, new[] { Artikel("schwarz", "4001"), Artikel("weiss", "4002", new string('9', 25)) });

            Assert.Single(fehler.Fehlermeldungen);
            Assert.Equal(2L, Datenbank.Wert("SELECT COUNT(*) FROM sart"));
            Assert.Equal("2020-01-01 schwarz", Datenbank.Wert("SELECT CONCAT(DATE(sart_editdat), ' ', sart_farbe) FROM sart WHERE sart_ean = '4001'"));
            Assert.Equal("weiss", Datenbank.Wert("SELECT sart_farbe FROM sart WHERE sart_ean = '4002' AND sart_editdat > '2020-01-01'"));
            Assert.Equal(new string('M', 50), Datenbank.Wert("SELECT sart_modell FROM sart WHERE sart_ean = '4002'"));
        }

        private static SchaufensterArtikeldaten Artikel(string farbe, params string[] eans)
        {
            return new SchaufensterArtikeldaten { Gln = "4000000000017", Artikelnummer = "A-100", Ausfuehrung = "SCHWARZ", Modell = new string('M', 60), Farbe = farbe, EanListe = eans.ToList() };
        }

        private static string Log(Action aufruf)
        {
            var bisher = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                aufruf();
            }
            finally
            {
                Console.SetError(bisher);
            }
            return log.ToString();
        }
    }
}
