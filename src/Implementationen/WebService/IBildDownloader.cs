/*
 * Loads one picture from an FTP subfolder and compresses it into the given subfolder.
 * Initialisiere supplies the FTP configuration, and results come back as a FehlerObjekt.
 */
using ElvoNex.FTP;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public interface IBildDownloader
    {
        FehlerObjekt LadeUndKomprimiereBild(ServerParameter parameter,
                                            string ftpUnterverzeichnis,
                                            string bildName, string unterverzeichnis);
        void Initialisiere(IFtpKonfiguration konfiguration);
    }
}
