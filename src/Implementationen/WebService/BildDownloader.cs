/*
 * Fetches single images over FTP into a folder below a configured image base path, and writes a
 * reduced copy into a "klein" subfolder of that folder. The base path and temp path are read from
 * the application settings once, at construction. Initialisiere must supply an FTP configuration
 * before LadeUndKomprimiereBild, which otherwise returns an error. Each download checks that the
 * target and temp paths stay inside their base folders, creates missing folders and downloads
 * through a temp path; the thumbnail is made only after an error-free download. Failures come back
 * as entries in the returned FehlerObjekt.
 */
namespace ElvoNex.Implementationen.WebService
{
  using System;
  using System.IO;
  
  using ElvoNex.Tools;
  using ElvoNex.FTP;

  using Globaledefinitionen;
  using global::GlobaleDefinitionen;

  using global::Implementationen;
  using global::Implementationen.Basisoperationen;

  public class BildDownloader : IBildDownloader
	{
		/// <summary>
		/// Passed as the size argument to the thumbnail creator.
		/// </summary>
		private const short _ThumbnailGroesse = 150;
		private const string _UnterordnerFuerKleineBilder = "klein";

		private string _BildPfadBasis;
		private string _TempPfad;

		private ServerParameter _ServerParameter;
		private IFtpKonfiguration _Konfiguration;

		private readonly IApplicationSettings _ApplicationSettings;
		private readonly IDateiBasisOperationen _DateiBasisOperationen;
		private readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
		private readonly IBildSkalierer _ThumbnailErsteller;
		private readonly IFtpUeberWebClient _FtpUeberWebClient;

		public BildDownloader()
			: this( new ApplicationSettings(),
							new DateiBasisOperationen(),
							new VerzeichnisBasisOperationen(),
							new BildSkalierer(),
							new FtpUeberWebClient() )
		{
		}

		public BildDownloader( IApplicationSettings applicationSettings,
													 IDateiBasisOperationen dateiBasisOperationen,
													 IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
													 IBildSkalierer thumbnailErsteller,
													 IFtpUeberWebClient ftpUeberWebClient )
		{
			_ApplicationSettings = applicationSettings;
			_DateiBasisOperationen = dateiBasisOperationen;
			_VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
			_ThumbnailErsteller = thumbnailErsteller;
			_FtpUeberWebClient = ftpUeberWebClient;

			_SetzeBildpfad();
		}

		/// <summary>
		/// Errors while reading the settings are only logged. A missing base path is then reported
		/// by every call to LadeUndKomprimiereBild.
		/// </summary>
		private void _SetzeBildpfad()
		{
			try
			{
				_BildPfadBasis = _ApplicationSettings.BildpfadBasisFuerEdifact();
				_TempPfad = Path.Combine( _ApplicationSettings.TransferPfadFuerEdifact(), "temp" );
			}
			catch ( Exception ex )
			{
				LogSchreiber.SchreibeException( ex, "BildDownloader" );
			}
		}

		public FehlerObjekt LadeUndKomprimiereBild( ServerParameter parameter, string ftpUnterverzeichnis, string bildName, string unterverzeichnis )
		{
			_ServerParameter = parameter;

			// An empty name is not an error: nothing is downloaded and an empty FehlerObjekt is
			// returned.
			if ( string.IsNullOrEmpty( bildName ) )
			{
				return new FehlerObjekt();
			}

			if ( string.IsNullOrEmpty( _BildPfadBasis ) )
			{
				return new FehlerObjekt( "BildpfadBasis in App.Config nicht gefunden" );
			}

			if ( _Konfiguration == null )
			{
				return new FehlerObjekt( "Keine Ftp-Konfiguration vorhanden" );
			}

			// Path.Combine drops the base when unterverzeichnis is rooted. The containment check
			// in _LadeBildHerunter then rejects such a path unless it still lies under the base.
			return _LadeUndKomprimiereBild( parameter, ftpUnterverzeichnis, bildName, Path.Combine( _BildPfadBasis, unterverzeichnis ) );
		}

		public void Initialisiere( IFtpKonfiguration konfiguration )
		{
			_Konfiguration = konfiguration;
			// Also passes the configuration on to the web client that does the transfer.
			_FtpUeberWebClient.Initialisiere( _Konfiguration );
		}

		/// <summary>
		/// Any exception, including one thrown while making the thumbnail, becomes a single error
		/// that holds the exception text.
		/// </summary>
		private FehlerObjekt _LadeUndKomprimiereBild( ServerParameter parameter, string ftpUnterverzeichnis, string bildName, string bildpfad )
    {
			FehlerObjekt ergebnis;

			try
      {
				ergebnis = _LadeBildHerunter( parameter, ftpUnterverzeichnis, bildpfad, bildName );
				if ( !ergebnis.HatFehler() )
				{
					_ErstelleMiniaturbild( bildName, bildpfad );
				}
			}
			catch ( Exception ex )
			{
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, "Download von " + bildName, "BildDownloader", "IPOS", ex );
				ergebnis = new FehlerObjekt( ex.ToString() );
			}

			return ergebnis;
		}

	  private FehlerObjekt _LadeBildHerunter( ServerParameter parameter, string ftpVerzeichnis, string bildpfad, string bildName )
	  {
		  var ergebnis = new FehlerObjekt();
		  // The remote address joins the configuration's base URI, the FTP subdirectory and the
		  // file name.
		  var downloadPfad = new Uri( Path.Combine( _Konfiguration.BaseUri().ToString(), ftpVerzeichnis, bildName ) ).ToString();
		  var zielPfad = Path.Combine( bildpfad, bildName );
			var tempPfad = Path.Combine( _TempPfad, bildName );

		  // Rejects folders or names that leave their base through ".." or rooted parts. For
		  // example, bildName "..\x.jpg" resolves to the parent of bildpfad and fails the second
		  // check.
		  if ( !_LiegtInnerhalb( _BildPfadBasis, bildpfad ) || !_LiegtInnerhalb( bildpfad, zielPfad ) || !_LiegtInnerhalb( _TempPfad, tempPfad ) )
		  {
			  var pfadFehler = $"Fehler beim BildDownLoad, der Pfad für {bildName} liegt außerhalb des Bildverzeichnisses {bildpfad}.";
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, pfadFehler, parameter.UserId, "IPOS" );
				ergebnis.Add( pfadFehler );
				return ergebnis;
		  }

		  if ( !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis( _TempPfad ) )
		  {
			  _VerzeichnisBasisOperationen.ErstelleVerzeichnis( _TempPfad );
		  }

		  if ( !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis( bildpfad ) )
		  {
			  _VerzeichnisBasisOperationen.ErstelleVerzeichnis( bildpfad );
		  }

		  // Checked again after the creation attempt. A folder that is still missing is recorded
		  // as an error, and the method goes on to the download call.
		  if ( !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis( bildpfad ) )
		  {
			  var verzeichnisFehler = $"Fehler beim BildDownLoad, das Ziel-Verzeichnis {bildpfad} konnte nicht erstellt werden.";
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, verzeichnisFehler, parameter.UserId, "IPOS" );
				ergebnis.Add( verzeichnisFehler );
			}

			// Both the final path and the temp path are handed over; a false result becomes an
			// error entry.
			var ret = _FtpUeberWebClient.DownloadFile( parameter, downloadPfad, zielPfad, tempPfad );

		  if ( !ret )
		  {
			  var fehlermeldung = $"Fehler BildDownLoad: {bildName}, {bildpfad}, {ftpVerzeichnis}";
				LogSchreiber.SchreibeLogEintrag( LogLevel.Error, fehlermeldung, parameter.UserId, "IPOS" );
				ergebnis.Add( fehlermeldung );
			}

		  return ergebnis;
	  }

	  private void _ErstelleMiniaturbild( string bildName, string bildpfad )
	  {
			var bildNameMitPfad = _ErstelleBildNameMitPfad( bildName, bildpfad );

			// If the file is not on disk, this is logged and no thumbnail is made, but no error
			// entry is added.
			if ( !_IstDasBildVorhanden( bildNameMitPfad ) )
	    {
		    return;
	    }

			// With a rooted base, bildpfad already contains the base and Path.Combine keeps only
			// bildpfad. For example, base D:\Bilder and bildpfad D:\Bilder\abc give
			// D:\Bilder\abc\klein.
			var zielVerzeichnis = _ErstelleVerzeichnisFuer( bildpfad, _UnterordnerFuerKleineBilder );

			_SpeichereMiniaturbild( bildName, bildNameMitPfad, zielVerzeichnis );
	  }

	  private string _ErstelleVerzeichnisFuer( string unterverzeichnis, string unterordnerFuerKleineBilder )
    {
			var zielVerzeichnis = Path.Combine( _BildPfadBasis, unterverzeichnis, unterordnerFuerKleineBilder );

			if ( !_VerzeichnisBasisOperationen.ExistiertDasVerzeichnis( zielVerzeichnis ) )
			{
				_VerzeichnisBasisOperationen.ErstelleVerzeichnis( zielVerzeichnis );
			}

			return zielVerzeichnis;
		}

	  private void _SpeichereMiniaturbild( string bildName, string bildNameMitPfad, string zielVerzeichnis )
	  {
		  var thumbnail = _ThumbnailErsteller.GetThumbnail( bildNameMitPfad, _ThumbnailGroesse );
			// Stored under the original file name inside the small-images folder.
			thumbnail.Save( Path.Combine( zielVerzeichnis, bildName ) );
	  }

	  /// <summary>
	  /// Both paths are made absolute, trailing separators are trimmed and one separator is
	  /// appended, then a case-insensitive prefix test is done. The appended separator keeps
	  /// C:\Bilder2 from counting as inside C:\Bilder; equal paths count as inside.
	  /// </summary>
	  private static bool _LiegtInnerhalb( string basis, string pfad )
	  {
		  var trenner = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
		  var basisVoll = Path.GetFullPath( basis ).TrimEnd( trenner ) + Path.DirectorySeparatorChar;
		  var pfadVoll = Path.GetFullPath( pfad ).TrimEnd( trenner ) + Path.DirectorySeparatorChar;
		  return pfadVoll.StartsWith( basisVoll, StringComparison.OrdinalIgnoreCase );
	  }

	  private string _ErstelleBildNameMitPfad( string bildName, string verzeichnis )
	  {
			return Path.Combine( verzeichnis, bildName );
		}

	  private bool _IstDasBildVorhanden( string bildNameMitPfad )
	  {
		  if ( _DateiBasisOperationen.ExistiertDieDatei( bildNameMitPfad ) )
		  {
		    return true;
		  }

		  LogSchreiber.SchreibeLogEintrag( LogLevel.Error, $"Bild nicht vohanden  {bildNameMitPfad}",  _ServerParameter.UserId, "IPOS" );
		  return false;
		}
  }
}
