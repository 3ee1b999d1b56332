/*
 * Decides which file extensions an FTP configuration accepts, based on the manager's FtpTyp. Type
 * 1 accepts .edi and .pri, types 2 and 5 accept .csv, type 3 accepts .jpg, and every other type
 * accepts nothing.
 */
using ElvoNex.FTP;

// ReSharper disable once CheckNamespace
namespace ElvoNex.Implementationen.WebService.FTP
{
    public class WftpFtpKonfiguration : FtpKonfigurationBasis
    {
        #region Konstruktoren
        public WftpFtpKonfiguration() : this(new WFtpKonfigurationsManager()) { }

        public WftpFtpKonfiguration(IFtpConfigurationManager konfigurationsManager) : base(konfigurationsManager) { }
        #endregion

        public override bool PasstDieDateiEndung(string dateiEndung)
        {
            // Extensions are lowercased first, so ".EDI" passes; null never passes. With the
            // default manager, FtpTyp stays 0 until ReadConfiguration runs, so every extension is
            // rejected.
            if (_KonfigurationsManager.FtpTyp() == 1)
            {
                return dateiEndung != null && (dateiEndung.ToLower() == ".edi" || dateiEndung.ToLower() == ".pri");
            }
            if (_KonfigurationsManager.FtpTyp() == 2)
            {
                return dateiEndung != null && dateiEndung.ToLower() == ".csv";
            }
            if (_KonfigurationsManager.FtpTyp() == 3)
            {
                return dateiEndung != null && dateiEndung.ToLower() == ".jpg";
            }
            // ReSharper disable once ConvertIfStatementToReturnStatement
            if (_KonfigurationsManager.FtpTyp() == 5)
            {
                return dateiEndung != null && dateiEndung.ToLower() == ".csv";
            }

            return false;
        }
    }
}
