/*
 * Starts the BTE FTP download for a ServerParameter. Each Download call builds a new
 * IBteFtpDownload through the virtual _ErstelleDenFtpDownload using the stored FTP configuration,
 * keeps it in the protected field and returns its error object; a subclass can override the
 * factory to supply another downloader.
 */
using ElvoNex.FTP;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class BteDownloadAufbereiter : IBteDownloadAufbereiter
    {
        private readonly IFtpKonfiguration _FtpKonfiguration;

        /// <summary>
        /// Replaced on every Download call, so it holds the downloader of the latest call only.
        /// </summary>
        protected IBteFtpDownload _BteFtpDownload;

        public BteDownloadAufbereiter() : this(new BteFtpKonfiguration())
        { }

        public BteDownloadAufbereiter(IFtpKonfiguration ftpKonfiguration)
        {
            _FtpKonfiguration = ftpKonfiguration;
        }

        public FehlerObjekt Download(ServerParameter parameter)
        {
            _BteFtpDownload = _ErstelleDenFtpDownload();
            var fehlerObjekt = _BteFtpDownload.Download(parameter);

            return fehlerObjekt;
        }

        protected virtual IBteFtpDownload _ErstelleDenFtpDownload()
        {
            return new BteFtpDownload(_FtpKonfiguration);
        }
    }
}
