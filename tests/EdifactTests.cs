/*
 * Runs the EDIFACT import chain on small strings and on sample files. EdifactZerleger turns text
 * into typed segments, and EdifactWandlerSchluessel picks a converter key from those segments and
 * the file name. EdifactDateiImportierer then pushes a whole file through the converter it gets
 * from its factory argument. The nested PricatSpeicher is that factory and also the Pricat
 * services, so it can record saved catalogs and the success flag of each processed message for the
 * assertions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen.Edifact;
using ElvoNex.Implementationen.Edifact.Import;
using ElvoNex.Implementationen.WebService.PricatImport;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The shared collection makes xUnit run these tests serially with the other database test
    /// classes. This matters because they use the test database and the static
    /// Anwendungsdaten.Laenderkennzeichen.
    /// </summary>
    [Collection("Datenbank")]
    public class EdifactTests
    {
        /// <summary>
        /// Sample files are found relative to the test output directory, so the result does not
        /// depend on the current working directory.
        /// </summary>
        internal static string Beispiel(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Edifact", name);
        }

        [Fact]
        public void ZerlegtMitDenZeichenAusUnaUndDemFreigabezeichen()
        {
            // The six characters after UNA are, in EDIFACT order: '|' component separator, '*'
            // element separator, ',' decimal mark, '!' release character, ' ' reserved and '#'
            // segment terminator. The line breaks between segments are not kept in the segments,
            // and "FOO" has no known tag.
            var segmente = EdifactZerleger.Zerlege("UNA|*,! #\r\nUNB*UNOC|3*A#\r\nIMD*F*35*||91|5-Pocket!| Jeans!!!#!*x#\nFOO#");

            Assert.Equal(new[] { SegmentTyp.Una, SegmentTyp.Unb, SegmentTyp.Imd, SegmentTyp.Unbekannt }, segmente.Select(s => s.Typ).ToArray());
            var imd = segmente[2];
            // Element 0, component 0 is the segment tag itself.
            Assert.Equal("IMD", imd.ErmittleWert(0, 0));
            // Element 3 is "||91|5-Pocket!| Jeans!!!#!*x", so its components are "", "", "91" and
            // the escaped text. An empty component yields null, not "".
            Assert.Null(imd.ErmittleWert(3, 0));
            Assert.Equal("91", imd.ErmittleWert(3, 2));
            // Release characters are resolved: "!|" gives "|", "!!" gives "!", "!#" gives "#" and
            // "!*" gives "*".
            Assert.Equal("5-Pocket| Jeans!#*x", imd.ErmittleWert(3, 3));
            // A component or element index past the end yields null instead of throwing.
            Assert.Null(imd.ErmittleWert(3, 4));
            Assert.Null(imd.ErmittleWert(9, 0));
            // ToString gives back the raw segment with its release characters intact and without
            // the terminator.
            Assert.Equal("IMD*F*35*||91|5-Pocket!| Jeans!!!#!*x", imd.ToString());
            // There is no UNA here and the last segment "UNH+1" has no terminator, so the call
            // must throw InvalidDataException.
            Assert.Throws<InvalidDataException>(() => EdifactZerleger.Zerlege("UNB+UNOC:3'UNH+1"));
        }

        [Fact]
        public void WandeltDieDatumsformate()
        {
            // The numeric argument is the EDIFACT date format qualifier: 102 is CCYYMMDD and 203
            // is CCYYMMDDHHMM.
            Assert.Equal(new DateTime(2024, 2, 1), Datumskonvertierung.Konvertiere("20240201", 102));
            Assert.Equal(new DateTime(2024, 2, 1, 10, 30, 0), Datumskonvertierung.Konvertiere("202402011030", 203));
            // For 718, a period yields its start date, and a single date is also accepted as is.
            Assert.Equal(new DateTime(2024, 2, 1), Datumskonvertierung.Konvertiere("20240201-20240331", 718));
            Assert.Equal(new DateTime(2024, 3, 31), Datumskonvertierung.Konvertiere("20240331", 718));
            // The two-string overload takes a date and an HHMM time. A six-digit date "240115"
            // resolves to the same day as "20240115".
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), Datumskonvertierung.Konvertiere("240115", "1030"));
            Assert.Equal(new DateTime(2024, 1, 15, 10, 30, 0), Datumskonvertierung.Konvertiere("20240115", "1030"));
            // An unknown qualifier is rejected with InvalidDataException rather than a guessed
            // format.
            Assert.Throws<InvalidDataException>(() => Datumskonvertierung.Konvertiere("20240201", 0));
        }

        [Theory]
        [InlineData("DCC_PRICAT_20240115.edi", "DccPricat")]
        [InlineData("DE_ECC_PRICAT_20240115.edi", "EccPricat")]
        [InlineData("FUN_PRICAT_20240115.edi", "FunPricat")]
        [InlineData("VED_PRICAT_20240115.edi", "VedPricat")]
        [InlineData("DCC_PRICATSORT_20240115.edi", "DccPricatSort")]
        [InlineData("DE_ECC_PRICATSORT_20240115.edi", "EccPricatSort")]
        public void WaehltDenWandlerNachDemInhalt(string datei, string schluessel)
        {
            var segmente = EdifactZerleger.Zerlege(File.ReadAllText(Beispiel(datei)));

            Assert.Equal(schluessel, EdifactWandlerSchluessel.Ermittle(segmente, datei));
        }

        /// <summary>
        /// A test double for the services and the factory that the importer receives. Only DCC
        /// Pricat and DCC PricatSort converters are built here.
        /// </summary>
        private class PricatSpeicher : IPricatService, IPricatSortService, IFabrik
        {
            public readonly List<Pricat> Kataloge = new List<Pricat>();
            public readonly List<bool> Meldungen = new List<bool>();

            public FehlerObjekt Speichere(ServerParameter parameter, Pricat pricat)
            {
                // Catalogs are only collected, not written, so the test can inspect exactly what
                // the converter handed over.
                Kataloge.Add(pricat);
                return new FehlerObjekt();
            }

            public FehlerObjekt Speichere(ServerParameter parameter, PricatSort pricatSort) => new FehlerObjekt();

            public PricatSort LadeFuer(ServerParameter parameter, Prik katalog) => null;

            public T Erzeuge<T>() where T : class => null;

            public T Erzeuge<T>(object schluessel) where T : class
            {
                // The key "DccPricatSort" yields the sort converter. Every other key, including
                // unknown ones, falls back to the DCC Pricat converter.
                IEdifactWandler wandler = (string)schluessel == "DccPricatSort"
                    ? (IEdifactWandler)new ElvoNex.Implementationen.WebService.PricatSortImport.DCC.PricatSortWandler(
                        new ElvoNex.Implementationen.WebService.PricatSortImport.DCC.PricatSortSegmentWandlerFabrik(), this)
                    : new ElvoNex.Implementationen.WebService.PricatImport.DCC.PricatWandler(
                        new ElvoNex.Implementationen.WebService.PricatImport.DCC.PricatSegmentWandlerFabrik(), this, new PricatDatenErmittler());
                // Each processed message appends its success flag, so a single failing message
                // shows up as [false].
                wandler.NachrichtVerarbeitet += (sender, args) => Meldungen.Add(args.Erfolgreich);
                return wandler as T;
            }
        }

        [Theory]
        [InlineData("DCC_PRICAT_20240115.edi")]
        [InlineData("DCC_PRICATSORT_20240115.edi")]
        public void NichtZugelassenesVerkaufslandWirdAlsFehlerDerNachrichtGemeldet(string datei)
        {
            var speicher = new PricatSpeicher();
            string laender = Anwendungsdaten.Laenderkennzeichen;
            // Only AT and CH are allowed here, so the DE sales country in both samples must be
            // refused. The previous value is restored in finally so later tests see the original
            // setting even when the assertion fails.
            Anwendungsdaten.Laenderkennzeichen = "AT,CH";
            try
            {
                var fehler = Assert.Throws<InvalidDataException>(() =>
                    new EdifactDateiImportierer(new DateiBasisOperationen(), new VerzeichnisBasisOperationen(), speicher).Importiere(new ServerParameter(), Beispiel(datei)));
                Assert.Contains("Verkaufsland DE wird nicht unterstütz", fehler.Message);
            }
            finally
            {
                Anwendungsdaten.Laenderkennzeichen = laender;
            }

            // Exactly one message was reported, and it failed.
            Assert.Equal(new[] { false }, speicher.Meldungen);
        }

        [Fact]
        public void FehlerInDerNachrichtMachenDieDateiFehlerhaftUndDerKatalogBleibt()
        {
            string datei = Path.Combine(Path.GetTempPath(), "DCC_FEHLER.edi");
            // Two independent faults go into a temporary copy: UNT now claims 41 segments where 42
            // are counted, and DTM gets the unknown qualifier 99.
            File.WriteAllText(datei, File.ReadAllText(Beispiel("DCC_PRICAT_20240115.edi")).Replace("UNT+42", "UNT+41").Replace("DTM+63:", "DTM+99:"));
            var speicher = new PricatSpeicher();

            var fehler = Assert.Throws<InvalidDataException>(() =>
                new EdifactDateiImportierer(new DateiBasisOperationen(), new VerzeichnisBasisOperationen(), speicher).Importiere(new ServerParameter(), datei));

            // Both faults appear in one exception, so errors in a message are collected instead of
            // stopping at the first.
            Assert.Contains("(gemeldet 41, gezählt 42)", fehler.Message);
            Assert.Contains("DatumsArt im Dtm-Segment fehlerhaft : 99", fehler.Message);
            // Despite the errors, the catalog is still saved once with its two positions.
            Assert.Equal(2, speicher.Kataloge.Single().Positionen.Count);
            // The header keeps the file name without the temporary directory.
            Assert.Equal("DCC_FEHLER.edi", speicher.Kataloge[0].Kopf.prik_dateiname);
        }
    }
}
