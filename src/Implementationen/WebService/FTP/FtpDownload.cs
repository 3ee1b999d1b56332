/*
 * Resolves and creates the local target directory, loads the wftp entries that match a filter and
 * has the FTP client download each one, collecting all errors. The client reports each stored file
 * through the SchreibeDenDateinamen event. The handler records that file as a new Edli entry,
 * using the server parameters and the Sabu flag that Download and _HoleDatei set beforehand.
 * Derived classes change the path, the filter and the file-name handling through the virtual
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.FTP;
using ElvoNex.Implementationen.Edifact;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;

namespace ElvoNex.Implementationen.WebService.FTP
{
  public class FtpDownload
  {
    private readonly IWftpService _FtpImplementation;
    private readonly IEdliService _EdliImplementation;
    private readonly IFtpClient _FtpClient;
    protected IApplicationSettings _ApplicationSettings;
    protected IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
    protected string _DownloadPfad;
    protected ObservableCollection<Wftp> _FtpListe;
    private ServerParameter _ServerParameter;
    /// <summary>
    /// Set from each wftp entry just before its download, so the Edli records written during that
    /// download carry that entry's flag.
    /// </summary>
    private bool _KundeIstSabu;

    public FtpDownload(IFtpKonfiguration konfiguration) : this(
      new FtpClient(konfiguration, new DateiBasisOperationen()), new WftpImplementation(), new ApplicationSettings(),
      new EdliImplementation(), new VerzeichnisBasisOperationen())
    {
    }

    /// <summary>
    /// Clock for edli_dateidatum; code within the assembly can replace it to fix the date.
    /// </summary>
    internal Func<DateTime> _AktuellesDatum = () => DateTime.Now;

    public FtpDownload(IFtpClient ftpClient, IWftpService wftpImplementation, IApplicationSettings applicationSettings, IEdliService edliImplementation, IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
    {
      _ApplicationSettings = applicationSettings;
      _FtpImplementation = wftpImplementation;
      _EdliImplementation = edliImplementation;
      _FtpClient = ftpClient;
      _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;

      // Subscribed once per instance; the handler relies on _ServerParameter and _KundeIstSabu,
      // which are set only inside Download.
      _FtpClient.SchreibeDenDateinamen += _SpeichereDenDateinamen;
    }

    public FehlerObjekt Download(ServerParameter parameter)
    {
      // Must come first, because the logging and Edli calls below read the stored parameters.
      _SetzeServerParameter(parameter);

      var fehlerObjekt = new FehlerObjekt();

      _HoleDenDownloadpfad();

      _HoleDieFtpListe();

      // An error from one entry does not stop the loop; every entry is tried and all errors are
      // combined.
      foreach (var wftp in _FtpListe)
      {
        fehlerObjekt.AddRange(_HoleDatei(wftp));
      }

      return fehlerObjekt;
    }

    protected virtual void _SpeichereDenDateinamen(string dateiname)
    {
      var edli = new Edli() {edli_dateiname = dateiname, edli_dateidatum = _AktuellesDatum(), edli_status = (byte)EdifactDateiStatus.Neu, edli_IstSabu = _KundeIstSabu, Status = ElementStatus.Neu};
      var result = _EdliImplementation.Speichere(_ServerParameter, edli);

      if (result.HatFehler())
      {
        // A failed Edli save is only logged at Fine level and does not reach the result of
        // Download.
        LogSchreiber.SchreibeLogEintrag(LogLevel.Fine, "Schreiben in Edli fehlgeschlagen.", "FtpDownload");
      }
    }

    protected virtual void _SetzeServerParameter(ServerParameter parameter)
    {
      if (parameter == null) throw new ArgumentNullException(nameof(parameter));

      _ServerParameter  = parameter;
    }

    protected virtual void _HoleDieFtpListe()
    {
      var filterListe = _ErstelleWftpFilter();
      _FtpListe = _FtpImplementation.HoleAlleFuerFilter(_ServerParameter, filterListe);
    }

    protected virtual List<Filterkriterium> _ErstelleWftpFilter()
    {
      return new List<Filterkriterium>()
      {
        new Filterkriterium()
        {
          Filtertyp = Filtertyp.Und,
          Operator = Operator.Gleich,
          Tabellenfeld = "wftp_typ",
          Wert = 1
        }
      };
    }

    protected virtual void _HoleDenDownloadpfad()
    {
      _DownloadPfad = _ErmittleTransferPfad();

      // Makes sure the target directory exists before any file is written into it.
      _VerzeichnisBasisOperationen.PruefeUndErstelleVerzeichnisse(_DownloadPfad);
    }

    protected virtual string _ErmittleTransferPfad()
    {
      return _ApplicationSettings.TransferPfadFuerEdifact();
    }

    protected FehlerObjekt _HoleDatei(Wftp wftp)
    {
      _SchreibeLogeintrag();

      // Must come before the download call, since the event handler reads this flag while the
      // client stores the file.
      _KundeIstSabu = wftp.wftp_IstSabu;

      return _FtpClient.Download(wftp.wftp_id, _DownloadPfad, _ServerParameter);
    }

    private void _SchreibeLogeintrag()
    {
      LogSchreiber.SchreibeLogEintrag(LogLevel.Fine, "Download gestartet. Downloadpfad: " + _DownloadPfad,
        _ServerParameter.UserId, nameof(FtpDownload));
    }
  }
}
