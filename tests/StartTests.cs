using System;
using ElvoNex.Start;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The task start: a task named on the command line runs through WebServiceFabrik; a name that
    /// is not a task or a last run that is not a date is refused.
    /// </summary>
    [Collection("Datenbank")]
    public class StartTests
    {
        [Fact]
        public void EinTaskLaeuftUeberDenStart()
        {
            Datenbank.Ausfuehren("DELETE FROM wkat; DELETE FROM waka; DELETE FROM wart; DELETE FROM wagr; DELETE FROM zast; DELETE FROM zast_mem_ean;");
            Datenbank.Ausfuehren("INSERT INTO wkat (wkat_key_wkat, wkat_gln, wkat_katalognr, wkat_verkaufsland, wkat_editdat) VALUES (1, '4000009', 'K1', 'DE', NOW() - INTERVAL 1 DAY)");
            Datenbank.Ausfuehren("INSERT INTO wart (wart_key_wart, wart_gln, wart_artnr) VALUES (21, '4000008', 'H-21')");
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_wart, waka_key_waka, waka_artnr, waka_editdat) VALUES (1, 21, 11, 'L-11', NOW() - INTERVAL 1 HOUR)");
            Datenbank.Ausfuehren("INSERT INTO wagr (wagr_key_wart, wagr_ean) VALUES (21, '4000000000011')");

            Assert.Equal(0, Programm.Main(new[] { "ZastAktualisierenEdiKatalog", "2026-01-01" }));

            Assert.Equal("4000000000011", Datenbank.Wert("SELECT zast_ean FROM zast_mem_ean"));
        }

        [Fact]
        public void EinNameDerKeinTaskIstWirdAbgewiesen()
        {
            Assert.Equal(2, Programm.Main(new[] { "Gibtsnicht" }));
            Assert.Equal(2, Programm.Main(new[] { "UnbekannterTask" }));
            Assert.Equal(2, Programm.Main(new string[0]));
            Assert.Equal(2, Programm.Main(new[] { "WsDatenEntfernen", "13.12.2026" }));
        }
    }
}
