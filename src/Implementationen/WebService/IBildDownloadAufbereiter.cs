/*
 * Runs a picture download for the given parameters with an optional last-run time.
 */
using GlobaleDefinitionen;
using System;

namespace ElvoNex.Implementationen.WebService
{
    public interface IBildDownloadAufbereiter
    {
        FehlerObjekt Download(ServerParameter parameter, DateTime? letzteausfuehrung);

    }
}
