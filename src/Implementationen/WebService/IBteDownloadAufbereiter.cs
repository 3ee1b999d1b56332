/*
 * Runs a Bte download and reports the outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;
namespace ElvoNex.Implementationen.WebService
{
    public interface IBteDownloadAufbereiter
    {
        FehlerObjekt Download(ServerParameter parameter);
    }
}
