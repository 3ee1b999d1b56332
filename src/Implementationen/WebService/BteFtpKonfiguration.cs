/*
 * Recognises BTE download files: a file extension matches only when the configured FTP type is 6
 * and the extension, lowercased, is ".pri", so ".PRI" matches and a null extension does not.
 */
using ElvoNex.FTP;
using ElvoNex.Implementationen.WebService.FTP;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
    public class BteFtpKonfiguration : FtpKonfigurationBasis
    {
        public BteFtpKonfiguration() 
            : this(new WFtpKonfigurationsManager())
        {
        }

        public BteFtpKonfiguration(IFtpConfigurationManager konfigurationsManager) 
            : base(konfigurationsManager)
        {
        }

        public override bool PasstDieDateiEndung(string dateiEndung)
        {
            return _KonfigurationsManager.FtpTyp() == 6 
                   && dateiEndung?.ToLower() == ".pri";
        }
    }
}
