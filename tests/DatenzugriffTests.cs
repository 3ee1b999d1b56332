/*
 * Integration tests against the test database. Each test lays out its own rows through Datenbank
 * and then checks the data layer: which statuses get written, how filters become SQL, what read
 * values default to, when transactions roll back, and how keys follow one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The rules the data layer rests on: status-driven save, filters to WHERE, reading NULL and
    /// absent columns, transactions, key generation.
    /// </summary>
    [Collection("Datenbank")]
    public class DatenzugriffTests
    {
        /// <summary>
        /// Mandant 1 matches the rows the tests insert for that mandant; rows of other mandants
        /// must stay out of the results.
        /// </summary>
        private static readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };

        [Fact]
        public void NurNeueGeaenderteUndGeloeschteElementeWerdenGeschrieben()
        {
            Datenbank.Ausfuehren("DELETE FROM ligg; INSERT INTO ligg (ligg_mandant, ligg_gg, ligg_gln_lieferant, ligg_prio) VALUES (1, 'G1', '41', 1), (1, 'G2', '41', 2), (2, 'G3', '41', 3)");
            var service = new LiggImplementation();
            var saetze = service.HoleAlle(_Parameter).OrderBy(l => l.ligg_gg).ToList();
            // G1 is changed in memory but keeps its loaded status, so the save below must not
            // write its priority 8.
            saetze[0].ligg_prio = 8;
            saetze[1].ligg_prio = 9;
            saetze[1].Status = ElementStatus.Geaendert;

            service.SpeichereListe(_Parameter, saetze.Concat(new[] { new Ligg { ligg_mandant = 1, ligg_gg = "G4", ligg_gln = "41", ligg_prio = 4, Status = ElementStatus.New } }).ToList());

            // G1 keeps 1, G2 has 9 and G4 is new; G3 belongs to mandant 2 and does not appear.
            Assert.Equal(new[] { "G1:1", "G2:9", "G4:4" }, service.HoleAlle(_Parameter).OrderBy(l => l.ligg_gg).Select(l => l.ligg_gg + ":" + l.ligg_prio));
            saetze[0].Status = ElementStatus.Deleted;
            // With Deleted status, Speichere removes the row, which leaves G2 and G4.
            service.Speichere(_Parameter, saetze[0]);
            Assert.Equal(2, service.HoleAlle(_Parameter).Count);
            // A changed element without key values is rejected with an ArgumentException.
            Assert.Throws<ArgumentException>(() => service.Speichere(_Parameter, new Ligg { Status = ElementStatus.Geaendert }));
        }

        [Fact]
        public void FilterWerdenZuWhereMitParametern()
        {
            var wandler = new FilterWandler();
            wandler.Wandle(new List<Filterkriterium>
            {
                new Filterkriterium { Operator = Operator.Ungleich, Tabellenfeld = "a", Wert = 1 },
                new Filterkriterium { FilterListe = new List<Filterkriterium>
                {
                    new Filterkriterium { Operator = Operator.Gleich, Tabellenfeld = "b", Wert = "x" },
                    new Filterkriterium { Operator = Operator.Gleich, Tabellenfeld = "b", Wert = "y" }
                } },
                new Filterkriterium { Operator = Operator.SelectIn, Tabellenfeld = "c", Wert = "2,3" },
                new Filterkriterium { Operator = Operator.IstNull, Tabellenfeld = "d" },
                new Filterkriterium { Filtertyp = Filtertyp.Datum, Operator = Operator.GroesserGleich, Tabellenfeld = "e", Wert = new DateTime(2026, 1, 1) }
            }, 3);

            // The numbering starts at the 3 passed in. a takes @FP3, the nested list becomes a
            // bracketed OR with @FP4 and @FP5, and the IN list splits into @FP6_0 and @FP6_1. IS
            // NULL uses no parameter, so e takes @FP7.
            Assert.Equal("a <> @FP3 AND (b = @FP4 OR b = @FP5) AND c IN (@FP6_0, @FP6_1) AND d IS NULL AND e >= @FP7", wandler.WhereStatement);
            // Values come in parameter order, and the IN list items stay the strings "2" and "3".
            Assert.Equal(new object[] { 1, "x", "y", "2", "3", new DateTime(2026, 1, 1) }, wandler.Parameterliste.Values.ToArray());
        }

        [Fact]
        public void NullUndFehlendeSpalteLiefernDenVorgabewert()
        {
            var abfragen = new AbfragenAusfuehrer(DatenzugriffFabrik.Erzeuge<IDbZugriff>());
            using (var leser = abfragen.ErstelleReader(_Parameter, "SELECT NULL AS leer, 5 AS zahl, '2026-02-03' AS datum", null))
            {
                Assert.True(leser.Read());
                // NULL gives the type's default for value types and null for nullable types. An
                // absent column gives the default instead of throwing, and column names match
                // regardless of case.
                Assert.Equal(0, abfragen.ErmittleWert<int>(leser, "leer"));
                Assert.Null(abfragen.ErmittleWert<int?>(leser, "leer"));
                Assert.Null(abfragen.ErmittleWert<string>(leser, "fehlt"));
                Assert.Equal(default(DateTime), abfragen.ErmittleWert<DateTime>(leser, "fehlt"));
                Assert.Equal(5, abfragen.ErmittleWert<int>(leser, "ZAHL"));
                Assert.Equal((short?)5, abfragen.ErmittleWert<short?>(leser, "zahl"));
            }
        }

        [Fact]
        public void TransaktionWirdBeiFehlerOderAusnahmeZurueckgerollt()
        {
            Datenbank.Ausfuehren("DELETE FROM ligg");
            var session = new DbSessionFactory();
            // Builds a unit of work that saves one ligg row with the given priority, through a
            // service bound to the transaction's connection.
            Func<int, Func<IDbZugriff, FehlerObjekt>> speichere = prio => db =>
            {
                var service = new LiggImplementation();
                service.InitialisiereImplementation(db);
                return service.Speichere(_Parameter, new Ligg { ligg_mandant = 1, ligg_gg = "G" + prio, ligg_gln = "41", ligg_prio = (byte)prio, Status = ElementStatus.Neu });
            };

            // Returning a FehlerObjekt that holds a message rolls back the row with priority 1.
            session.CreateSession().FuehreInTransaktionAus(db => { speichere(1)(db); return new FehlerObjekt("Artikel fehlerhaft"); });
            // An exception rolls back priority 2 and is passed on to the caller.
            Assert.Throws<InvalidOperationException>(() => session.CreateSession().FuehreInTransaktionAus(db => { speichere(2)(db); throw new InvalidOperationException(); }));
            Assert.False(session.CreateSession().FuehreInTransaktionAus(speichere(3)).HatFehler());

            // Only priority 3 was committed. A sum of 4, 5 or 6 would mean a rolled-back row had
            // been kept.
            Assert.Equal(3L, Convert.ToInt64(Datenbank.Wert("SELECT SUM(ligg_prio) FROM ligg")));
        }

        [Fact]
        public void SchluesselFolgenAufDenGroesstenVorhandenen()
        {
            Datenbank.Ausfuehren("DELETE FROM schluessel WHERE schluessel_tabelle = 'prok'; DELETE FROM prok; INSERT INTO prok (prok_mandant, prok_key_prok) VALUES (1, 41)");
            var generator = new SchluesselGeneratorBasis();

            // The largest existing key is 41, so the first call returns 42 and the next returns
            // 43.
            Assert.Equal(42, generator.HoleSchluesselFuer(_Parameter, "prok"));
            Assert.Equal(43, generator.HoleSchluesselFuer(_Parameter, "prok"));

            new DbSessionFactory().CreateSession().FuehreInTransaktionAus(db =>
            {
                // Inside the transaction the generator goes on to 44, and then the error result
                // discards it.
                Assert.Equal(44, new SchluesselGeneratorBasis(db).HoleSchluesselFuer(_Parameter, "prok"));
                return new FehlerObjekt("verworfen");
            });
            Datenbank.Ausfuehren("INSERT INTO prok (prok_mandant, prok_key_prok) VALUES (1, 60)");
            // After the rollback and the insert of 60, the next key follows the largest key in the
            // table: 61.
            Assert.Equal(61, generator.HoleSchluesselFuer(_Parameter, "prok"));
        }
    }
}
