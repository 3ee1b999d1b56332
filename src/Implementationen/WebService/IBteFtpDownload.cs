/*
 * Downloads Bte data over FTP and returns errors in a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public interface IBteFtpDownload
    {
        FehlerObjekt Download(ServerParameter parameter);
    }
}
