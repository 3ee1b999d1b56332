using System.Collections.Generic;
using System.IO;
using ElvoNex.FTP;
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
        private const string FtpWurzel = "/tmp/backend-ftp";
        private readonly ServerParameter _Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test" };
        private readonly string _Ziel = Path.Combine(Path.GetTempPath(), "backend-tests", "ftp-ziel");

        public FtpDownloadTests()
        {
            if (Directory.Exists(_Ziel)) Directory.Delete(_Ziel, true);
            Directory.CreateDirectory(_Ziel);
            Datenbank.Ausfuehren("DELETE FROM wftp");
        }

        /// <summary>Leert den Ordner auf dem Server und legt die Dateien (Name, Inhalt) hinein.</summary>
        private static void _LegeAufServer(string ordner, params string[] namenUndInhalte)
        {
            var pfad = Path.Combine(FtpWurzel, ordner);
            if (Directory.Exists(pfad)) Directory.Delete(pfad, true);
            Directory.CreateDirectory(pfad);
            for (int i = 0; i < namenUndInhalte.Length; i += 2)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(pfad, namenUndInhalte[i])));
                File.WriteAllText(Path.Combine(pfad, namenUndInhalte[i]), namenUndInhalte[i + 1]);
            }
        }

        private static void _LegeVerbindungAn(int id, byte typ, string ordner, bool loeschen, bool doppelte = false, bool passiv = true, string ersteller = null, string bezeichnung = null)
        {
            Datenbank.Ausfuehren("INSERT INTO wftp (wftp_id, wftp_server, wftp_pfad, wftp_username, wftp_passwort, wftp_passiv, wftp_typ, wftp_loeschen, wftp_doppelte_dateinamen, wftp_ersteller, wftp_bezeichnung) VALUES (@p0, '127.0.0.1:2121', @p1, 'lieferant', 'geheim', @p2, @p3, @p4, @p5, @p6, @p7)",
                id, ordner, passiv, typ, loeschen, doppelte, ersteller, bezeichnung);
        }

        [Fact]
        public void EineSchonGeladeneDateiWirdNurMitErlaubtenDoppeltenNamenNeuBenannt()
        {
            _LegeAufServer("pricat", "KAT.edi", "neu");
            File.WriteAllText(Path.Combine(_Ziel, "KAT.edi"), "alt");
            _LegeVerbindungAn(41, 1, "pricat", loeschen: true, doppelte: false, passiv: false);
            _LegeVerbindungAn(42, 1, "pricat", loeschen: true, doppelte: true);
            var client = new FtpClient(new WftpFtpKonfiguration(), new DateiBasisOperationen());
            var namen = new List<string>();
            client.SchreibeDenDateinamen += namen.Add;

            Assert.False(client.Download(41, _Ziel, _Parameter).HatFehler());
            Assert.Empty(namen);
            Assert.True(File.Exists(Path.Combine(FtpWurzel, "pricat", "KAT.edi")));

            Assert.False(client.Download(42, _Ziel, _Parameter).HatFehler());
            Assert.Equal(new[] { "KAT_1.edi" }, namen);
            Assert.Equal("alt", File.ReadAllText(Path.Combine(_Ziel, "KAT.edi")));
            Assert.Equal("neu", File.ReadAllText(Path.Combine(_Ziel, "KAT_1.edi")));
            Assert.False(File.Exists(Path.Combine(FtpWurzel, "pricat", "KAT.edi")));
        }

        [Fact]
        public void VonDenPreisdateienWirdNurDieNeuesteGeladenUndDieAnderenGeloescht()
        {
            _LegeAufServer("csv", "preise_20240101.txt", "", "preise_20240105.txt", "", "liesmich.pdf", "");
            _LegeVerbindungAn(43, 5, "csv", loeschen: true);
            var client = new CsvFtpClient(new CsvFtpKonfiguration(), new DateiBasisOperationen());

            Assert.False(client.Download(43, _Ziel, _Parameter).HatFehler());

            Assert.Equal(new[] { Path.Combine(_Ziel, "preise_20240105.txt") }, Directory.GetFiles(_Ziel));
            Assert.Equal(new[] { Path.Combine(FtpWurzel, "csv", "liesmich.pdf") }, Directory.GetFiles(Path.Combine(FtpWurzel, "csv")));
        }

        [Fact]
        public void EineFehlendeVerbindungWirdGemeldet()
        {
            var fehler = new FtpClient(new WftpFtpKonfiguration(), new DateiBasisOperationen()).Download(99, _Ziel, _Parameter);

            Assert.Contains("99", fehler.ToString());
        }
    }
}
