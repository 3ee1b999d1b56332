/*
 * Runs a CSV download and exposes the related file name through the Dateiname property.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public interface ICsvDownloadAufbereiter
    {
        FehlerObjekt Download(ServerParameter parameter);
        string Dateiname { get; }
    }
}
