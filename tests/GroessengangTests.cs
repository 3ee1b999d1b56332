/*
 * Checks how supplier sizes are matched to size runs in frgg. GroessengangSucher picks a run and
 * the GgErmittlerTyp rule under which all given sizes are found. An IPosRefErmittler from
 * PosRefErmittlerFabrik writes the matching print size and position into each article size.
 * GroessengangErmittler stores the run found on the manufacturer article. xUnit builds a new
 * instance per test, so the constructor reseeds the T6 runs before each one.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.WebService;
using ElvoNex.Implementationen.WebService;
using GlobaleDefinitionen;
using Implementationen.EDI;
using Xunit;

namespace Backend.Tests
{
    [Collection("Datenbank")]
    public class GroessengangTests
    {
        public GroessengangTests()
        {
            // Only runs starting with "T6." are replaced, which keeps other frgg rows intact. The
            // rows are run code, size and position: T6.01 letter sizes, T6.02 slash-free sizes and
            // T6.10 shoe sizes with a half size.
            Datenbank.Ausfuehren("DELETE FROM frgg WHERE frgg_gg LIKE 'T6.%';" +
                                 "INSERT INTO frgg VALUES ('T6.01','S',1),('T6.01','M',2),('T6.01','L',3),('T6.01','3XL',4)," +
                                 "('T6.02','3234',1),('T6.02','3638',2),('T6.10','42',1),('T6.10','42.5',2),('T6.10','43',3)");
        }

        [Theory]
        [InlineData("M|XXXL", "T6.01", "200000", "T6.01", GgErmittlerTyp.FEDAS)]
        [InlineData("32/34|36/38", "xx.xx", "200000", "T6.02", GgErmittlerTyp.FEDAS_OHNE_SLASH_LIEFERANT)]
        [InlineData("42-|43", "T6.10", "100000", "T6.10", GgErmittlerTyp.SCHUH_MINUS_AUF_HALBE_GROESSEN)]
        [InlineData("M|XXS", "T6.01", "200000", null, GgErmittlerTyp.UNBEKANNT)]
        public void SucherFindetDenGroessengangUndDieRegelFuerAlleGroessen(string groessen, string ggFedas, string wgruFedas, string erwartet, GgErmittlerTyp typ)
        {
            var sucher = new GroessengangSucher();

            // "XXXL" matches "3XL" in T6.01 by the FEDAS rule. "32/34" matches "3234" once slashes
            // are dropped, and the unknown run "xx.xx" is then found through the sizes. "42-"
            // matches "42.5" in T6.10. "XXS" is in no run, so the result is null and the type is
            // UNBEKANNT.
            Assert.Equal(erwartet, sucher.Suche(new ServerParameter { UserId = "test" }, groessen.Split('|'), ggFedas, wgruFedas, null));
            Assert.Equal(erwartet != null, sucher.WurdeEinGroessengangErmittelt());
            Assert.Equal(typ, sucher.Typ);
        }

        [Theory]
        [InlineData(GgErmittlerTyp.FEDAS, "XXXL", "3XL")]
        [InlineData(GgErmittlerTyp.FEDAS_MINUS_AUF_HALBE_GROESSEN, "42-", "42,5")]
        [InlineData(GgErmittlerTyp.SCHUH_MINUS_AUF_HALBE_GROESSEN, "42-", "42.5")]
        [InlineData(GgErmittlerTyp.SCHUH_KOMMA_AUF_PUNKT, "42,5", "42.5")]
        [InlineData(GgErmittlerTyp.FEDAS_OHNE_MINUS_OHNE_SLASH, "38-40", "38/40")]
        [InlineData(GgErmittlerTyp.FEDAS_OHNE_SLASH_OHNE_MINUS, "36/38", "36-38")]
        [InlineData(GgErmittlerTyp.FEDAS_PUNKT_AUF_KOMMA_LIEFERANT, "7.5", "7,5")]
        [InlineData(GgErmittlerTyp.Bte, "2x", "2x")]
        public void PosRefErmittlerOrdnetDieGroesseNachSeinerRegelZu(GgErmittlerTyp typ, string groesse, string druckgroesse)
        {
            var artikel = _Artikel(groesse);
            // Position numbers are list index plus one, so "3XL" is 1 and "42.5" is 3. The
            // expected position is looked up from the same list.
            var frggs = new[] { "3XL", "42,5", "42.5", "38/40", "36-38", "7,5", "2x", "XX" }
                .Select((g, i) => new Frgg { frgg_druckgroesse = g, frgg_pos_ref = i + 1 }).ToList();

            new PosRefErmittlerFabrik().Erzeuge<IPosRefErmittler>(typ).TragePosRefFuerGroessenEin(artikel, frggs);

            Assert.Equal(druckgroesse, artikel.Groessen[0].wagr_groesse_fedas);
            Assert.Equal(frggs.First(f => f.frgg_druckgroesse == druckgroesse).frgg_pos_ref, artikel.Groessen[0].wagr_pos_ref);
        }

        [Fact]
        public void ZweiGroessenAufEinerPositionOderKeineRegelWerfen()
        {
            var frggs = new List<Frgg> { new Frgg { frgg_druckgroesse = "3XL", frgg_pos_ref = 1 } };

            // Here "XXXL" and "3XL" both resolve to the single position 1, which must throw.
            Assert.Throws<InvalidDataException>(() => new PosRefErmittlerFabrik().Erzeuge<IPosRefErmittler>(GgErmittlerTyp.FEDAS).TragePosRefFuerGroessenEin(_Artikel("XXXL", "3XL"), frggs));
            // NichtEingetragen has no matching rule and must throw.
            Assert.Throws<InvalidDataException>(() => new PosRefErmittlerFabrik().Erzeuge<IPosRefErmittler>(GgErmittlerTyp.NichtEingetragen).TragePosRefFuerGroessenEin(_Artikel("3XL"), frggs));
        }

        [Theory]
        [InlineData(ElementStatus.Unveraendert, ElementStatus.Geaendert)]
        [InlineData(ElementStatus.Neu, ElementStatus.Neu)]
        public void ErmittlerTraegtDenGroessengangEinUndMarkiertNurEinenBestehendenArtikelAlsGeaendert(ElementStatus vorher, ElementStatus nachher)
        {
            var artikel = _Artikel("S", "M");
            // A new article keeps the status Neu. Only an existing, unchanged one turns Geaendert,
            // so that saving writes the new run.
            artikel.Herstellerartikel = new Wart { wart_gg = "ALT", wart_gg_fedas = "T6.01", wart_wgru_fedas = "200000", Status = vorher };

            new GroessengangErmittler().ErmittleFuer(new ServerParameter { UserId = "test" }, artikel, new[] { "S", "M" });

            Assert.Equal("T6.01", artikel.Herstellerartikel.wart_gg);
            Assert.Equal(nachher, artikel.Herstellerartikel.Status);
        }

        private static WsKatalogArtikelstamm _Artikel(params string[] groessen)
        {
            // Each size becomes one Wagr holding only its supplier size, with an empty
            // manufacturer article.
            return new WsKatalogArtikelstamm { Herstellerartikel = new Wart(), Groessen = groessen.Select(g => new Wagr { wagr_groesse_fedas = g }).ToList() };
        }
    }
}
