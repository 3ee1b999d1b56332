/*
 * Downloads catalog images from creator-specific FTP servers into local image folders and returns
 * the errors it collected. Download resets the error object and stores the server parameter. It
 * then asks the list builder for the images since the last run and handles each distinct creator
 * in turn: it reads that creator's FTP settings into the shared configuration object, initialises
 * the downloader and FTP client with it, and walks every FTP directory named by that creator's
 * images. For each directory it lists the server files, keeps the wanted images whose name ends a
 * listed file, and hands them to the downloader. Lists and counters live in fields and are reset
 * per creator and per directory, so one instance handles one download at a time.
 */
namespace ElvoNex.Implementationen.WebService
{
  using System;
  using System.Linq;
  using System.Collections.Generic;

  using ElvoNex.FTP;

  using Globaledefinitionen;
  using global::GlobaleDefinitionen;

	using ElvoNex.Implementationen.WebService.FTP;

  public class BildDownloadAufbereiter : IBildDownloadAufbereiter
	{
		/// <summary>
		/// Shared configuration object. It is re-read for each creator, and this same instance is
		/// passed to the downloader and the FTP client.
		/// </summary>
		private readonly IFtpKonfiguration _Konfiguration;

	  private readonly IBildnamenListenErsteller _BildnamenListenErsteller;
	  private readonly IBildDownloader _BildDownloader;
	  private readonly IFtpClient _FtpClient;

	  private ServerParameter _ServerParameter;
		private FehlerObjekt _Fehler;
	  private IList<WsBild> _BildInfoListe;
	  private DateTime? _LetzteAusfuehrung;

		/// <summary>
		/// Per-directory counters, reset before each directory. The two creator counters below are
		/// reset once per creator and add up over all of that creator's directories.
		/// </summary>
		private int _AnzahlDateienImVerzeichnis;
	  private int _AnzahlDateienFuerErsteller;
	  private int _AnzahlDateienNichtGefunden;
	  private int _AnzahlDateienFuerErstellerNichtGefunden;
	  private List<string> _ListeDerDateienAufDemServer;
		/// <summary>
		/// Set from each image's BildVerzeichnis as it is processed, so the directory summary shows
		/// the target folder of the last image in the list.
		/// </summary>
		private string _ZielVerzeichnis;
		private List<WsBild> _BildlisteFuerVerzeichnis;
	  private List<string> _Verzeichnisliste;
	  private List<WsBild> _BildlisteDesErstellers;

		public BildDownloadAufbereiter()
		{
			_BildnamenListenErsteller = new BildnamenListenErsteller();
			_Konfiguration = new WftpFtpKonfiguration();
			_BildDownloader = new BildDownloader();
			// The FTP client starts with null arguments and only gets its settings later through
			// Initialisiere.
			_FtpClient = new FtpClient( null, null );
		}

		public BildDownloadAufbereiter( IBildnamenListenErsteller bildnamenListenErsteller,
																		IFtpKonfiguration konfiguration,
																		IBildDownloader bildDownLoader,
																		IFtpClient ftpClient )
		{
			_BildnamenListenErsteller = bildnamenListenErsteller;
			_Konfiguration = konfiguration;
			_BildDownloader = bildDownLoader;
			_FtpClient = ftpClient;
		}

		/// <summary>
		/// Does not throw. Any exception from the run, including the ArgumentNullException for a
		/// null parameter, is logged and becomes one generic error entry; per-image errors
		/// collected before it stay in the returned object.
		/// </summary>
		public FehlerObjekt Download( ServerParameter parameter, DateTime? letzteausfuehrung )
		{
			try
			{
				_LadeBilderHerunter( parameter, letzteausfuehrung );
			}
			catch ( Exception ex )
			{
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, ex.ToString(), parameter?.UserId );
				// _Fehler exists at this point because _LadeBilderHerunter creates it before
				// anything that can throw.
				_Fehler.Add( "Fehler beim Abrufen der Bilder" );
			}

			return _Fehler;
		}

	  private void _LadeBilderHerunter( ServerParameter parameter, DateTime? letzteausfuehrung )
	  {
		  // A fresh error object on each call, so errors from an earlier Download do not carry
		  // over.
		  _Fehler = new FehlerObjekt();
		 
			_LetzteAusfuehrung = letzteausfuehrung;

		  _PruefeParameter( parameter );

		  if ( _Fehler.HatFehler() )
		  {
			  return;
		  }

			_LadeBilderVonFtpServer();
		}

	  private void _LadeBilderVonFtpServer()
	  {
		  _ErstelleBildInfoListe();

		  // Example: creators A, A, B and null give A, B and null; the null entry is skipped in
		  // the per-creator overload.
		  var ersteller = _BildInfoListe.Select( x => x.Ersteller ).Distinct().ToList();

		  foreach ( var anbieter in ersteller )
			{
		    _LadeBilderHerunter( anbieter );
			}
		}

	  private void _LadeBilderHerunter( string ersteller )
	  {
					// lade alle Bilder für einen einzelne Ersteller herunter.
				
		  if ( ersteller == null )
		  {
			  return;
		  }

		  // A creator without FTP settings is skipped with a warning, and the remaining creators
		  // still run.
		  if ( !_ErmittleFtpKonfiguration( ersteller ) )
		  {
			  return;
			}

		  // Order matters: the settings must be read for this creator before the downloader and
		  // the FTP client are initialised with them.
		  _BildDownloader.Initialisiere( _Konfiguration );
		  _FtpClient.Initialisiere( _Konfiguration );

		  _LadeBilderFuer( ersteller );
		}

	  private void _LadeBilderFuer( string ersteller )
	  {
			LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Bild Download für {ersteller}.", _ServerParameter.UserId, "BildDownloadAufbereiter" );

		  // When no images are found for this creator, neither directory processing nor the
		  // creator summary runs.
		  if ( !_ErstelleBilderlisteFuer( ersteller ) )
		  {
			  return;
		  }

		  _ErstelleVerzeichnislisteDesErstellers();
		  _LadeUndProtokolliereAlleBilderFuer( ersteller );
		}

	  private void _ErstelleVerzeichnislisteDesErstellers()
	  {
		  _Verzeichnisliste = _BildlisteDesErstellers.Select( x => x.FtpVerzeichnis ).Distinct().ToList();
		}

		private bool _ErstelleBilderlisteFuer( string ersteller )
	  {
		  // Distinct removes duplicates as defined by WsBild's own equality.
		  _BildlisteDesErstellers = _BildInfoListe.Where( x => x.Ersteller == ersteller ).Distinct().ToList();

		  if ( _BildlisteDesErstellers.Any() )
		  {
			  return true;
		  }

		  LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Keine Bilder für {ersteller} aus den Katalogen ermittelt.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
		  return false;
		}

	  private void _LadeUndProtokolliereAlleBilderFuer( string ersteller )
	  {
		  _SetzeZaehlerFuerErstellerZurueck();

	    _LadeAlleVerzeichnisseFuer( ersteller );

		  _ProtokolliereDasErgebnisFuer( ersteller );
		}

	  private void _SetzeZaehlerFuerErstellerZurueck()
	  {
		  _AnzahlDateienFuerErsteller = 0;
		  _AnzahlDateienFuerErstellerNichtGefunden = 0;
		}

	  private void _LadeAlleVerzeichnisseFuer( string ersteller )
	  {
		  foreach ( var verzeichnis in _Verzeichnisliste )
		  {
			  _LadeUndProkolliereAlleBilderImVerzeichnisFuer( ersteller, verzeichnis );
			}
		}

	  private void _LadeUndProkolliereAlleBilderImVerzeichnisFuer( string ersteller, string verzeichnis )
	  {
		  _SetzeZaehlerFuerVerzeichnisZurueck();

		  // When this returns true, no image is loaded and no directory summary is logged.
		  if ( _ErstelleQuellUndZielListenFuer( ersteller, verzeichnis ) )
		  {
			  // noch irgendwo ein Fehler aufgetreten, bzw. Liste ist leer
			  return;
		  }

		  _LadeDieErmitteltenBilder();

		  _ProtokolliereDasErgebnisFuerDasAktuelleVerzeichnis();
		}

	  private bool _ErstelleQuellUndZielListenFuer( string ersteller, string verzeichnis )
	  {
		  // The || short-circuits, so the catalog filter only runs after the server listing has
		  // returned files.
		  return _ErstelleListeDerBilderAufDemServer( ersteller, verzeichnis )
					   || _ErstelleListeDerBilderFuer( _BildlisteDesErstellers, verzeichnis );
	  }

	  private void _SetzeZaehlerFuerVerzeichnisZurueck()
	  {
		  _AnzahlDateienImVerzeichnis = 0;
		  _AnzahlDateienNichtGefunden = 0;
	  }

	  private bool _ErstelleListeDerBilderAufDemServer( string ersteller, string verzeichnis )
	  {
		  try
		  {
			  // The file names are kept for the suffix match in _IstDieDateiVorhanden.
			  _ListeDerDateienAufDemServer = _FtpClient.ErstelleDateilisteFuer( _Konfiguration.BaseUri().ToString(), verzeichnis ).ToList();

			  if ( !this._ListeDerDateienAufDemServer.Any() )
			  {
			    LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Im Verzeichnis {verzeichnis} für {ersteller} sind keine Bilder vorhanden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
				  return true;
			  }
			  LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Im Verzeichnis {verzeichnis} für {ersteller} wurden {this._ListeDerDateienAufDemServer.Count} Bilder gefunden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
			  return false;
		  }
		  catch ( Exception ex )
		  {
				// A listing failure is logged and recorded as an error with the creator's name,
				// and only this directory is skipped.
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, ex.ToString() );
				_Fehler.Add( "Fehler beim Abrufen des Bilderverzeichnisses für {0}", ersteller );
		  }

		  return true;
	  }

	  private bool _ErstelleListeDerBilderFuer( IEnumerable<WsBild> bildInfoListe, string verzeichnis )
	  {
		  // Matches the FtpVerzeichnis string exactly, so the value must be spelled the same as in
		  // the directory list.
		  _BildlisteFuerVerzeichnis = bildInfoListe.Where( x => x.FtpVerzeichnis == verzeichnis ).Distinct().ToList();

		  if ( !_BildlisteFuerVerzeichnis.Any() )
		  {
			  LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Aus dem Verzeichnis {verzeichnis} werden keine Bilder kopiert.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
			  return true;
		  }

		  LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"Aus dem Verzeichnis {verzeichnis} sollen {_BildlisteFuerVerzeichnis.Count} Bilder kopiert werden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
		  return false;
	  }

	  private void _LadeDieErmitteltenBilder()
	  {
		  foreach ( var bildInfo in _BildlisteFuerVerzeichnis )
		  {
			  _LadeDasAktuelleBild( bildInfo );
			}
		}

	  private void _LadeDasAktuelleBild( WsBild bildInfo )
	  {
		  // Set before the name check, so even a skipped image changes the folder shown in the
		  // directory summary.
		  _ZielVerzeichnis = bildInfo.BildVerzeichnis;

		  // Images without a name are skipped quietly and are counted in neither counter.
		  if ( _IstBildNameNichtGueltig( bildInfo ) )
		  {
			  return;
		  }

		  if ( _IstDieDateiVorhanden( bildInfo ) )
		  {
			  _LadeBild( bildInfo );
				return;
			}

			// Only images missing from the server listing are counted here. Failed downloads are
			// not counted anywhere; instead they add errors in _LadeBild.
			_AnzahlDateienNichtGefunden++;
			_AnzahlDateienFuerErstellerNichtGefunden++;
		}

	  private bool _IstDieDateiVorhanden( WsBild bildInfo )
	  {
		  // Suffix match on the trimmed name: a listing entry "bilder/abc.jpg" matches the
		  // Bildname "abc.jpg ".
		  return _ListeDerDateienAufDemServer.Any( datei => datei.EndsWith( bildInfo.Bildname.Trim() ) );
		}

	  private void _ProtokolliereDasErgebnisFuerDasAktuelleVerzeichnis()
	  {
			LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"{_ZielVerzeichnis}: {_AnzahlDateienImVerzeichnis} Dateien übetragen, {_AnzahlDateienNichtGefunden} nicht gefunden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
		}

	  private void _ProtokolliereDasErgebnisFuer( string ersteller )
	  {
			LogSchreiber.SchreibeLogEintrag( LogLevel.Info, $"{ersteller}: {_AnzahlDateienFuerErsteller} Dateien übetragen, {_AnzahlDateienFuerErstellerNichtGefunden} nicht gefunden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
		}

	  private void _LadeBild( WsBild wsBild )
	  {
		  var ergebnis = _LadeUndKomprimiereBild( wsBild );

		  if ( ergebnis.HatFehler() )
		  {
			  // Errors are collected and the loop goes on with the next image.
			  _Fehler.AddRange( ergebnis );
			  return;
		  }

		  _AnzahlDateienImVerzeichnis++;
		  _AnzahlDateienFuerErsteller++;
		}

	  private FehlerObjekt _LadeUndKomprimiereBild( WsBild wsBild )
	  {
		  // All three path parts are trimmed before they are handed over.
		  return _BildDownloader.LadeUndKomprimiereBild( _ServerParameter, wsBild.FtpVerzeichnis.Trim(), wsBild.Bildname.Trim(), wsBild.BildVerzeichnis.Trim() );
		}

	  private bool _IstBildNameNichtGueltig( WsBild bildName )
	  {
		  return string.IsNullOrEmpty( bildName.Bildname );
		}
	
		private void _ErstelleBildInfoListe()
	  {
		  _BildInfoListe = _BildnamenListenErsteller.HoleBildListe( _ServerParameter, _LetzteAusfuehrung );
		}
		
    private bool _ErmittleFtpKonfiguration( string ersteller )
    {
      // Loads this creator's settings into the shared configuration object; the flag checked next
      // tells whether any were found.
      this._Konfiguration.ReadConfiguration(_ServerParameter, 3, ersteller);
      if ( this._Konfiguration.KeineKonfigurationVorhanden )
      {
				LogSchreiber.SchreibeLogEintrag( LogLevel.Warn, $"FtpKonfiguration für den Ersteller {ersteller} konnte nicht ermittelt werden.", _ServerParameter.UserId, "BildDownloadAufbereiter" );
        return false;
      }

      return true;
    }

    /// <summary>
    /// Throws rather than adding an error. Download catches the exception and reports the generic
    /// error.
    /// </summary>
    private void _PruefeParameter( ServerParameter serverParameter )
    {
			if( serverParameter == null )
      {
        throw new ArgumentNullException( "serverParameter" );
      }

      _ServerParameter = serverParameter;
    }
  }
}
