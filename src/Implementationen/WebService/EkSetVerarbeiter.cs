/*
 * Fetches purchase-price set files over FTP into a local transfer folder, imports them, and then
 * updates the price values in the other system. VerarbeiteEkSets runs the steps in a fixed order:
 * it checks and stores the server parameters, resets the error collector, downloads and imports,
 * and finally updates. The FTP entry, its id and the download path are found during the call and
 * kept in fields, so each call overwrites the state of the one before. A download or import
 * failure is recorded and returned as text. A failed update is thrown instead.
 */
using ElvoNex.FTP;
using ElvoNex.Globaledefinitionen.WebKatalog.Backend;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using Implementationen;
using Implementationen.Basisoperationen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace ElvoNex.Implementationen.WebService
{
   public class EkSetVerarbeiter : IEkSetVerarbeiter
   {
      #region "Felder"
      /// <summary>
      /// Subfolder appended to the configured EDIFACT transfer path. The EkSet files land there.
      /// </summary>
      private const string _Unterordner = "EkSets";

      private readonly IWftpService _WftpImplementation;
      private readonly IFtpKonfiguration _FtpKonfiguration;
      private readonly IFtpClient _FtpClient;
      private readonly IApplicationSettings _ApplicationSettings;
      private readonly IEkSetImportierer _EkSetImportierer;
      private readonly IWakaEkSetAktualisierer _WakaEkSetAktualisierer;
      private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperation;

      /// <summary>
      /// Per-call state that _PruefeParameter, _ErmittleDieWftpId, _ErmittleDownloadPfad and
      /// _InitialisiereFehlermeldung set before the download steps read it.
      /// </summary>
      private ServerParameter _ServerParameter;
      private int _WftpId;
      private string _DownloadPfad;
      private FehlerObjekt _Fehler;
      #endregion

      #region "Konstruktoren"
      /// <summary>
      /// Builds the default collaborators. The same ftpKonfiguration object goes both to this class
      /// and to the FtpClient it creates.
      /// </summary>
      public EkSetVerarbeiter(IFtpKonfiguration ftpKonfiguration)
         : this(new WftpImplementation(),
                ftpKonfiguration,
                new FtpClient(ftpKonfiguration, new DateiBasisOperationen()),
                new ApplicationSettings(),
                new EkSetImportierer(),
                new WakaEkSetAktualisierer(),
                new VerzeichnisBasisOperationen())
      {
      }

      public EkSetVerarbeiter(IWftpService wftpImplementation,
                              IFtpKonfiguration ftpKonfiguration,
                              IFtpClient ftpClient,
                              IApplicationSettings applicationSettings,
                              IEkSetImportierer ekSetImportierer,
                              IWakaEkSetAktualisierer wakaEkSetAktualisierer,
                              IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
      {
         _WftpImplementation = wftpImplementation;
         _FtpKonfiguration = ftpKonfiguration;
         _FtpClient = ftpClient;
         _ApplicationSettings = applicationSettings;
         _EkSetImportierer = ekSetImportierer;
         _WakaEkSetAktualisierer = wakaEkSetAktualisierer;
         _VerzeichnisBasisOperation = verzeichnisBasisOperationen;
      }
      #endregion

      #region "Methoden von IEkSetVerarbeiter"
      /// <summary>
      /// The update step runs even when download or import failed, because those errors are only
      /// collected. Only an update failure leaves this method as an exception.
      /// </summary>
      public string VerarbeiteEkSets(ServerParameter serverParameter)
      {
         _PruefeParameter(serverParameter);
         _InitialisiereFehlermeldung();
         _VerarbeiteEkSets();
         _AktualisiereEkSetsInWaka(serverParameter);
         return _Fehler.ToString();
      }
      #endregion

      #region "Private Methoden"
      private void _AktualisiereEkSetsInWaka(ServerParameter serverParameter)
      {
         // A reported update error is turned into an exception, so the caller gets no returned
         // string in that case.
         var fehler = _WakaEkSetAktualisierer.AktualisiereEkSetWerte(serverParameter);
         if (fehler.HatFehler())
         {
            throw new Exception(fehler.ToString());
         }
      }

      private void _InitialisiereFehlermeldung()
      {
         _Fehler = new FehlerObjekt();
      }

      private void _PruefeParameter(ServerParameter serverParameter)
      {
         if (serverParameter == null)
         {
            throw new ArgumentNullException("serverParameter");
         }
         // Stored for the later private steps, which take no parameter.
         _ServerParameter = serverParameter;
      }

      private void _VerarbeiteEkSets()
      {
         // Any exception here, including the configuration checks, is added to _Fehler and logged
         // instead of propagating. A failed download therefore also skips the import.
         try
         {
            _LadeEkSetsVomFtpServer();
            _ImportiereDieEkSets();
         }
         catch (Exception ex)
         {
            _Fehler.Add(ex.ToString());
            LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "EkSetVerarbeiter");
         }
      }

      private void _LadeEkSetsVomFtpServer()
      {
         // The path comes first, and the configuration before the download: _LadeDieEkSets needs
         // both _DownloadPfad and _WftpId.
         _ErmittleDownloadPfad();
         _ErmittleFtpKonfiguration();
         _LadeDieEkSets();
      }

      private void _ErmittleDownloadPfad()
      {
         _DownloadPfad = _ApplicationSettings.TransferPfadFuerEdifact();
         if (string.IsNullOrEmpty(_DownloadPfad))
         {
            throw new InvalidDataException("Der TransferPfadFuerEdifact wurde nicht konfiguriert.");
         }
         // For example, a transfer path of C:\Transfer becomes C:\Transfer\EkSets. A missing
         // folder is created so the download has a target.
         _DownloadPfad = Path.Combine(_DownloadPfad, _Unterordner);

         if (!_VerzeichnisBasisOperation.ExistiertDasVerzeichnis(_DownloadPfad))
         {
            _VerzeichnisBasisOperation.ErstelleVerzeichnis(_DownloadPfad);
         }
      }

      private void _ErmittleFtpKonfiguration()
      {
         // The id must be known before ReadConfiguration, which receives it.
         _ErmittleDieWftpId();
         _FtpKonfiguration.ReadConfiguration(_ServerParameter, _WftpId);
      }

      private void _ErmittleDieWftpId()
      {
         ObservableCollection<Wftp> records = _WftpImplementation.HoleAlleFuerFilter(_ServerParameter, _ErstelleEkSetFilter());
         // A null or empty result throws, and the message ends up in the returned error text. When
         // several entries match, only the first one's id is used.
         if (records == null || records.Count == 0)
         {
            throw new InvalidDataException("Die Ftp-Konfiguration für EkSets wurde nicht konfiguriert.");
         }
         _WftpId = records[0].wftp_id;
      }

      private List<Filterkriterium> _ErstelleEkSetFilter()
      {
         // A single AND criterion: column wftp_typ equal to the byte value 2.
         return new List<Filterkriterium>
         {
            new Filterkriterium
            {
               Filtertyp = Filtertyp.UND,
               Operator = Operator.Gleich,
               Tabellenfeld = "wftp_typ",
               Wert = (byte)2
            }
         };
      }

      private void _LadeDieEkSets()
      {
         FehlerObjekt fehler = _FtpClient.Download(_WftpId, _DownloadPfad, _ServerParameter, "");
         // A reported download error is turned into an exception so that _VerarbeiteEkSets skips
         // the import.
         if (fehler.HatFehler())
         {
            throw new Exception(fehler.ToString());
         }
      }

      private void _ImportiereDieEkSets()
      {
         _EkSetImportierer.Importiere(_ServerParameter);
      }
      #endregion
   }
}
