/*
 * Downloads price catalogue files over FTP. Each Download call creates a new FtpDownload from the
 * stored configuration and returns its error object unchanged.
 */
using ElvoNex.FTP;
using ElvoNex.Implementationen.WebService.FTP;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
   public class PricatDownloadAufbereiter : IPricatDownloadAufbereiter
   {
      private readonly IFtpKonfiguration _FtpKonfiguration;

      /// <summary>
      /// Defaults to a WftpFtpKonfiguration.
      /// </summary>
      public PricatDownloadAufbereiter() : this(new WftpFtpKonfiguration())
      {
      }

      public PricatDownloadAufbereiter(IFtpKonfiguration ftpKonfiguration)
      {
         _FtpKonfiguration = ftpKonfiguration;
      }

      public FehlerObjekt Download(ServerParameter parameter)
      {
         var download = new FtpDownload(_FtpKonfiguration);
         return download.Download(parameter);
      }
   }
}
