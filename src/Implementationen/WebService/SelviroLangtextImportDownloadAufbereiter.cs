/*
 * Starts the long-text download. It creates a SelviroFtpDownload with the held FTP configuration
 * and returns that download's error object. The parameterless constructor uses a
 * WftpFtpKonfiguration.
 */
namespace ElvoNex.Implementationen.WebService
{
    using ElvoNex.FTP;
    using ElvoNex.Implementationen.WebService.FTP;

    using global::GlobaleDefinitionen;

    public class SelviroLangtextImportDownloadAufbereiter : ISelviroLangtextImportDownloadAufbereiter
    {
        private readonly IFtpKonfiguration _FtpKonfiguration;

        public SelviroLangtextImportDownloadAufbereiter()
            : this(new WftpFtpKonfiguration())
        {
        }

        public SelviroLangtextImportDownloadAufbereiter(IFtpKonfiguration ftpKonfiguration)
        {
            _FtpKonfiguration = ftpKonfiguration;
        }

        public FehlerObjekt Download(ServerParameter serverparameter)
        {
            var ftpDownload = _ErstelleFtpDownload();

            return ftpDownload.Download(serverparameter);
        }

        /// <summary>
        /// A new download object is created for every call. Because the method is virtual, a
        /// derived class can return a different ISelviroFtpDownload.
        /// </summary>
        protected virtual ISelviroFtpDownload _ErstelleFtpDownload()
        {
            return new SelviroFtpDownload(_FtpKonfiguration);
        }
    }
}
