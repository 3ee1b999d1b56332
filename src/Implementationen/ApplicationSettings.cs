using System.Configuration;
using Implementationen.Basisoperationen;

namespace Implementationen
{
    /// <summary>
    /// Liest die Einstellungen aus den appSettings der Konfiguration; der Schlüssel ist jeweils der
    /// Name der Methode. Eine fehlende Einstellung ergibt null.
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        public string TransferPfadFuerEdifact()
        {
            return _LiesEinstellung("TransferPfadFuerEdifact");
        }

        public string BildpfadBasisFuerEdifact()
        {
            return _LiesEinstellung("BildpfadBasisFuerEdifact");
        }

        public string EintragFuerBteFtpTransferPfad()
        {
            return _LiesEinstellung("EintragFuerBteFtpTransferPfad");
        }

        public string SchaufensterAbrufUri()
        {
            return _LiesEinstellung("SchaufensterAbrufUri");
        }

        private static string _LiesEinstellung(string schluessel)
        {
            return ConfigurationManager.AppSettings[schluessel];
        }
    }
}
