/*
 * Rewrites the FTP directory of each image record according to the group named in its Ersteller
 * field. ElvoNexCom entries get a "Bilder" subfolder appended. IPOS entries arrive with a GLN as
 * their directory, which is replaced by the matching Eccl id. SELVIRO entries with an image name
 * get a directory built from the start of that name. BereitePfadAuf must store the server
 * parameter first, because the Eccl lookup and the log entries read it. The list is changed in
 * place and returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using ElvoNex.Implementationen.Exporte.Implementationen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Implementationen;

namespace ElvoNex.Implementationen.WebService
{
    public class BildpfadAufbereiter : IBildpfadAufbereiter
    {
        /// <summary>
        /// GLNs already logged as unmatched during the current call.
        /// </summary>
        private IList<string> _GemeldeteGlns;
        private readonly IEcclService _EcclImplementation;
        /// <summary>
        /// Set by _PruefeParameter; read by _HoleEccListe and by the error log entry.
        /// </summary>
        private ServerParameter _Parameter;

        public BildpfadAufbereiter() : this(new EcclImplementation())
        {
        }

        public BildpfadAufbereiter(IEcclService ecclImplementation)
        {
            _EcclImplementation = ecclImplementation;
        }

        /// <summary>
        /// Ersteller must be non-null on every entry, because each pass calls ToUpper on it.
        /// </summary>
        public IList<WsBild> BereitePfadAuf(ServerParameter parameter, IList<WsBild> bildListe)
        {
            _PruefeParameter(parameter);

            _BereitePfadFuerDccAuf(bildListe);
            _BereitePfadFuerEccAuf(bildListe);
            _BereitePfadFuerSelviroAuf(bildListe);

            return bildListe;
        }

        private void _BereitePfadFuerEccAuf(IEnumerable<WsBild> bildListe)
        {
            // The list is recreated on every call, so an unknown GLN is logged again once in each
            // later call.
            _InitialisiereListeGemeldeterGlns();

            // The full Eccl list is loaded once per call and then searched in memory for each IPOS
            // image.
            ObservableCollection<Eccl> eccListe = _HoleEccListe();

            // Both sides are upper-cased, so the group name matches regardless of case.
            foreach (WsBild wsBild in bildListe.Where(x => x.Ersteller.ToUpper() == ExportGruppen.IPOS.ToString().ToUpper()))
            {
                _ErmittleIdZuGlnUndSetzeFtpVerzeichnis(eccListe, wsBild);
            }
        }

        private void _InitialisiereListeGemeldeterGlns()
        {
            _GemeldeteGlns = new List<string>();
        }

        private void _BereitePfadFuerDccAuf(IEnumerable<WsBild> bildListe)
        {
            foreach (WsBild wsBild in bildListe.Where(x => x.Ersteller.ToUpper() == ExportGruppen.ElvoNexCom.ToString().ToUpper()))
            {
                // Path.Combine uses the platform separator, so "Kunde" becomes "Kunde\Bilder" on
                // Windows.
                wsBild.FtpVerzeichnis = Path.Combine(wsBild.FtpVerzeichnis, "Bilder");
            }
        }

        private void _BereitePfadFuerSelviroAuf(IEnumerable<WsBild> bildListe)
        {
            // Entries with a null or empty Bildname are skipped and keep their directory.
            foreach (WsBild wsBild in bildListe.Where(x => string.IsNullOrEmpty(x.Bildname) == false && x.Ersteller.ToUpper() == ExportGruppen.SELVIRO.ToString().ToUpper()))
            {
                // Leading whitespace is trimmed before Left(1) takes the start of the name.
                wsBild.FtpVerzeichnis = wsBild.Bildname.TrimStart().Left(1);
            }
        }

        private void _ErmittleIdZuGlnUndSetzeFtpVerzeichnis(IEnumerable<Eccl> eccListe, WsBild wsBild)
        {
            // The match is exact and case-sensitive, and the first matching Eccl wins.
            Eccl ecclResult = eccListe.FirstOrDefault(x => x.eccl_gln == wsBild.FtpVerzeichnis);

            // With no match, the directory keeps its GLN value.
            if (ecclResult == null)
            {
                _LoggeDasVerzeichnisEinmalig(wsBild.FtpVerzeichnis);
                return;
            }

            // Example: id "42" becomes "00042"; ids of five or more characters stay unchanged.
            wsBild.FtpVerzeichnis = ecclResult.eccl_id.PadLeft(5, '0');
        }

        private void _LoggeDasVerzeichnisEinmalig(string ftpVerzeichnis)
        {
            // Each GLN is logged at most once per call, no matter how many images carry it.
            if (_GemeldeteGlns.Contains(ftpVerzeichnis))
            {
                return;
            }
            
            _GemeldeteGlns.Add(ftpVerzeichnis);
            LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, string.Format("Zu der GLN {0} konnte keine Id gefunden werden.", ftpVerzeichnis), _Parameter.UserId, "IPOS", null);
        }

        private ObservableCollection<Eccl> _HoleEccListe()
        {
            return _EcclImplementation.HoleAlle(_Parameter);
        }

        /// <summary>
        /// Throws before any entry is touched, so a null parameter leaves the list unchanged.
        /// </summary>
        private void _PruefeParameter(ServerParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _Parameter = parameter;
        }
    }
}
