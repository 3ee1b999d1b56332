using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    [Collection("Datenbank")]
    public class StammdatenTests
    {
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };

        [Fact]
        public void GruppenEinesKundenKommenUeberWgzk()
        {
            Datenbank.Ausfuehren("DELETE FROM wgrp; DELETE FROM wgzk;");
            Datenbank.Ausfuehren("INSERT INTO wgrp (wgrp_nr, wgrp_gln, wgrp_bez) VALUES (1, '4000001', 'Damen'), (2, '4000002', 'Herren')");
            Datenbank.Ausfuehren("INSERT INTO wgzk (wgzk_wknd_iln, wgzk_wgrp_gln) VALUES ('4300001', '4000001')");

            var service = new WgrpImplementation();

            Assert.Equal(new[] { "Damen" }, service.HoleAlleGruppenFuer(_Parameter, "4300001").Select(g => g.wgrp_bez));
            Assert.Empty(service.HoleAlleGruppenFuer(_Parameter, "4399999"));
        }
    }
}
