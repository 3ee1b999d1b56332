/*
 * Runs each master-data service against the real test database. Every test first empties the
 * tables it reads, either by SQL through Datenbank.Ausfuehren or through the service's own
 * LoescheAlle. It then inserts its own rows and checks what the service returns, so the results do
 * not depend on earlier tests. All calls share one ServerParameter for client, editor and user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Implementationen;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The master-data services, each through its real implementation against the test database.
    /// </summary>
    [Collection("Datenbank")]
    public class StammdatenTests
    {
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };

        [Fact]
        public void GruppenEinesKundenKommenUeberWgzk()
        {
            Datenbank.Ausfuehren("DELETE FROM wgrp; DELETE FROM wgzk;");
            Datenbank.Ausfuehren("INSERT INTO wgrp (wgrp_nr, wgrp_gln, wgrp_bez) VALUES (1, '4000001', 'Damen'), (2, '4000002', 'Herren')");
            // Only the first group is linked to the customer through wgzk, from the customer ILN
            // to the group GLN.
            Datenbank.Ausfuehren("INSERT INTO wgzk (wgzk_wknd_iln, wgzk_wgrp_gln) VALUES ('4300001', '4000001')");

            var service = new WgrpImplementation();

            Assert.Equal(new[] { "Damen" }, service.HoleAlleGruppenFuer(_Parameter, "4300001").Select(g => g.wgrp_bez));
            // A customer without link rows gets an empty list, not null.
            Assert.Empty(service.HoleAlleGruppenFuer(_Parameter, "4399999"));
        }

        [Fact]
        public void LieferantenSucheFilterUndEccAbruf()
        {
            Datenbank.Ausfuehren("DELETE FROM wlie; DELETE FROM ekat;");
            // There are four suppliers: two fetched over ECC with tokens in DE and AT, one without
            // ECC, and one with an empty GLN.
            Datenbank.Ausfuehren("INSERT INTO wlie (wlie_gln, wlie_kurz, wlie_name1, wlie_land, wlie_abruf_ueber_ecc, wlie_ecc_token) VALUES " +
                                 "('4100001', 'A', 'Alpha', 'DE', 1, 'tok-a'), ('4100002', 'B', 'Beta', 'AT', 1, 'tok-b'), ('4100003', 'C', 'Gamma', 'DE', 0, NULL), ('', 'X', 'Ohne GLN', 'DE', 0, NULL)");
            // Supplier 4100001 has two ekat rows with different origin countries and change ids, 5
            // for DE and 9 for AT.
            Datenbank.Ausfuehren("INSERT INTO ekat (ekat_changeid, ekat_lief_gln, ekat_herkunftsland_id) VALUES (5, '4100001', 'DE'), (9, '4100001', 'AT')");
            var service = new WlieImplementation();
            var nurDe = new List<Filterkriterium> { new Filterkriterium { Operator = Operator.Gleich, Tabellenfeld = "wlie_land", Wert = "DE" } };

            // Without filters, three of the four rows come back.
            Assert.Equal(3, service.HoleLieferantenSuchListe(new List<Filterkriterium>(), null).Count);
            // The second argument caps the result: "2" gives two rows.
            Assert.Equal(2, service.HoleLieferantenSuchListe(new List<Filterkriterium>(), "2").Count);
            // With the DE filter and a cap of 10, "Ohne GLN" is missing even though its country is
            // DE, so the search list leaves it out.
            Assert.Equal(new[] { "Alpha", "Gamma" }, service.HoleLieferantenSuchListe(nurDe, "10").Select(l => l.wlie_name1).OrderBy(n => n));
            // HoleAlleFuer with the same filter returns all three DE rows, including the one with
            // the empty GLN.
            Assert.Equal(3, service.HoleAlleFuer(nurDe).Count);

            var fuerDe = service.HoleLieferantenFuerEccAbruf(_Parameter, "DE");
            // Both ECC suppliers come back, the AT one too, so the country does not filter
            // suppliers. It picks which ekat change id is joined: 5 from the DE row for 4100001,
            // and 0 for 4100002, which has no ekat row.
            Assert.Equal(new[] { "4100001:5", "4100002:0" }, fuerDe.Select(l => l.wlie_gln + ":" + l.ekat_changeid).OrderBy(s => s));
            // Only suppliers with ECC fetch enabled deliver tokens, so Gamma is absent.
            Assert.Equal(new[] { "tok-a", "tok-b" }, service.HoleAlleLieferantenFuerEccAbruf(_Parameter).Select(l => l.wlie_ecc_token).OrderBy(s => s));
        }

        [Fact]
        public void EccKundenSindFreigegebeneMitToken()
        {
            Datenbank.Ausfuehren("DELETE FROM wknd; DELETE FROM ekat;");
            var service = new WkndImplementation();
            service.Speichere(_Parameter, new Wknd { wknd_iln = "4300010", wknd_nr = "10", wknd_darf = true, wknd_ecc = true, wknd_token = "tok", Status = ElementStatus.Neu });
            // This customer has ECC and a token but is not released, so it must be left out.
            service.Speichere(_Parameter, new Wknd { wknd_iln = "4300011", wknd_nr = "11", wknd_darf = false, wknd_ecc = true, wknd_token = "tok", Status = ElementStatus.Neu });
            // The ekat row is joined through its customer number 10, which matches wknd_nr "10",
            // and supplies the last change date.
            Datenbank.Ausfuehren("INSERT INTO ekat (ekat_kunden_nr, ekat_ecc_lastchgdate) VALUES (10, '2026-01-02')");

            var kunden = service.HoleEccKunden(_Parameter);

            Assert.Equal("4300010", Assert.Single(kunden).wknd_iln);
            Assert.Equal(new DateTime(2026, 1, 2), kunden[0].ekat_ecc_lastchgdate);
        }

        [Fact]
        public void MailkontoMitSchluesselUndVerschluesseltemKennwort()
        {
            // The key counter rows for wmkt are removed too, so numbering starts again at 1.
            Datenbank.Ausfuehren("DELETE FROM wmkt; DELETE FROM schluessel WHERE schluessel_tabelle = 'wmkt';");
            var service = new WmktImplementation();

            var konto = service.ErstelleNeuesElement(_Parameter);
            konto.wmkt_login = "shop@example.test";
            konto.wmkt_adresse = "info@example.test";
            konto.wmkt_passwort_entschluesselt = "geheim";
            konto.wmkt_passwort = "geheim";
            konto.wmkt_mailserververbindungsart = 1;
            var abruf = service.ErstelleNeuesElement(_Parameter);
            abruf.wmkt_mailserververbindungsart = 3;
            // ErstelleNeuesElement hands out the next number before anything is saved.
            Assert.Equal("1", konto.wmkt_wmkt);

            // The second account uses connection type 3 and the first uses type 1. The two types
            // later place them in the fetch list and the SMTP list respectively.
            Assert.False(service.SpeichereListe(_Parameter, new List<Wmkt> { konto, abruf }).HatFehler());

            // Keys are assigned in list order during SpeichereListe and written back into the
            // objects.
            Assert.Equal(1, konto.wmkt_key_wmkt);
            Assert.Equal(2, abruf.wmkt_key_wmkt);
            // The stored password differs from the plain text, and only the dedicated read method
            // decrypts it.
            Assert.NotEqual("geheim", (string)Datenbank.Wert("SELECT wmkt_passwort FROM wmkt WHERE wmkt_key_wmkt = 1"));
            var gelesen = service.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(_Parameter, 1);
            Assert.Equal(new[] { "shop@example.test", "info@example.test", "geheim" }, new[] { gelesen.wmkt_login, gelesen.wmkt_adresse, gelesen.wmkt_passwort_entschluesselt });
            Assert.Equal("shop@example.test", service.HoleEmailKontodatenFuer(_Parameter, 1).wmkt_login);
            // Only type 1 is offered for SMTP sending, and only type 3 for fetching mail.
            Assert.Equal(1, Assert.Single(service.HoleAlleMailkontenFuerSmtpVersand(_Parameter)).wmkt_key_wmkt);
            Assert.Equal(2, Assert.Single(service.HoleAlleMailkontenFuerMailAbruf(_Parameter)).wmkt_key_wmkt);
            // A saved account leaves the counter at the next free number.
            Assert.Equal("2", service.ErstelleNeuesElement(_Parameter).wmkt_wmkt);

            // The saved object keeps its plain values, so saving it again stores them encrypted once.
            konto.Status = ElementStatus.Geaendert;
            Assert.False(service.Speichere(_Parameter, konto).HatFehler());
            // After the second save, the login still reads back in plain form.
            Assert.Equal("shop@example.test", service.HoleEmailKontodatenFuer(_Parameter, 1).wmkt_login);
        }

        [Fact]
        public void SystemoptionWirdImTypGeliefert()
        {
            Datenbank.Ausfuehren("DELETE FROM wopt; INSERT INTO wopt (wopt_option, wopt_bezeichnung, wopt_wert) VALUES (12, 'Tage', '30'), (13, 'Schalter', 'nein')");
            var service = new WoptImplementation();

            // The option is stored as text and converted to the requested type, so "30" becomes
            // 30.
            Assert.Equal(30, service.HoleOption<int>(_Parameter, 12));
            // "nein" cannot become an int. The plain Exception names the option number and its
            // label.
            var fehler = Assert.Throws<Exception>(() => service.HoleOption<int>(_Parameter, 13));
            Assert.Contains("13 / Schalter", fehler.Message);
        }

        [Fact]
        public void EkSetsWerdenGeleertUndNeuGeschrieben()
        {
            // A leftover row inserted beforehand proves that LoescheAlle really empties the table:
            // A0 must not appear afterwards.
            Datenbank.Ausfuehren("INSERT INTO wesa (wesa_gln_lieferant, wesa_katalognr, wesa_artikelnr, wesa_ekset, wesa_typ) VALUES ('4100001', 'K1', 'A0', 'S0', 'T')");
            var wesa = new WesaImplementation();
            var wesk = new WeskImplementation();

            wesa.LoescheAlle(_Parameter);
            wesk.LoescheAlle(_Parameter);
            wesa.SpeichereListe(_Parameter, new List<Wesa>
            {
                new Wesa { wesa_gln_lieferant = "4100001", wesa_katalognr = "K1", wesa_artikelnr = "A1", wesa_ekset = "S1", wesa_typ = "T", Status = ElementStatus.Neu },
                new Wesa { wesa_gln_lieferant = "4100001", wesa_katalognr = "K1", wesa_artikelnr = "A2", wesa_ekset = "S1", wesa_typ = "T", Status = ElementStatus.Neu }
            });
            wesk.Speichere(_Parameter, new Wesk { wesk_gln_filiale = "4300001", wesk_gln_lieferant = "4100001", wesk_ekset = "S1", Status = ElementStatus.Neu });

            Assert.Equal(new[] { "A1", "A2" }, wesa.HoleAlle(_Parameter).Select(w => w.wesa_artikelnr).OrderBy(a => a));
            Assert.Equal("S1", Assert.Single(wesk.HoleAlle(_Parameter)).wesk_ekset);

            // The table has no key: a changed row is refused instead of overwriting every row.
            wesk.Speichere(_Parameter, new Wesk { wesk_gln_filiale = "4300002", wesk_gln_lieferant = "4100002", wesk_ekset = "S2", Status = ElementStatus.Neu });
            var geaendert = wesk.HoleAlle(_Parameter).First(w => w.wesk_ekset == "S1");
            geaendert.wesk_ekset = "S9";
            geaendert.Status = ElementStatus.Geaendert;
            // The refused update throws NotImplementedException. The next line confirms both rows
            // are still unchanged.
            Assert.Throws<NotImplementedException>(() => wesk.Speichere(_Parameter, geaendert));
            Assert.Equal(new[] { "S1", "S2" }, wesk.HoleAlle(_Parameter).Select(w => w.wesk_ekset).OrderBy(e => e));
        }

        [Fact]
        public void SchaufensterArtikelBekommenDenArtikelschluesselUeberDieEan()
        {
            Datenbank.Ausfuehren("DELETE FROM sart; DELETE FROM zast_mem_ean; DELETE FROM zast; DELETE FROM waka;");
            // Only EAN 4001 has a path through zast_mem_ean, zast and waka to an article key. 4999
            // has none.
            Datenbank.Ausfuehren("INSERT INTO sart (sart_key_sart, sart_ean, sart_editdat) VALUES (1, '4001', '2020-01-01'), (2, '4999', '2020-01-01')");
            Datenbank.Ausfuehren("INSERT INTO zast_mem_ean (zast_key_zast, zast_ean) VALUES (70, '4001')");
            Datenbank.Ausfuehren("INSERT INTO zast (zast_key_zast, zast_key_wkat, zast_key_waka) VALUES (70, 3, 5)");
            Datenbank.Ausfuehren("INSERT INTO waka (waka_key_wkat, waka_key_waka, waka_key_wart) VALUES (3, 5, 77)");

            // The key is found by following EAN to zast, then to waka through the wkat and waka
            // keys, and on to the article key 77.
            new SartImplementation().AktualisiereArtikelSchluessel(_Parameter);

            var sart = new SartImplementation().HoleAlle(_Parameter).OrderBy(s => s.sart_key_sart).ToList();
            Assert.Equal(77, sart[0].sart_key_wart);
            // The update also sets the edit date to the current time, checked here to within five
            // minutes.
            Assert.True(sart[0].sart_editdat > DateTime.Now.AddMinutes(-5));
            // A row without a match keeps a null article key.
            Assert.Null(sart[1].sart_key_wart);
        }
    }
}
