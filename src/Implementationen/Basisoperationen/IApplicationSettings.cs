namespace Implementationen.Basisoperationen
{
    /// <summary>
    /// Die Einstellungen aus der Konfiguration des gestarteten Programms.
    /// </summary>
    public interface IApplicationSettings
    {
        /// <summary>Der Ordner, in den die Dateien der Lieferanten geladen werden.</summary>
        string TransferPfadFuerEdifact();

        /// <summary>Der Ordner, unter dem die Bilder je GLN abgelegt werden.</summary>
        string BildpfadBasisFuerEdifact();

        /// <summary>Der Ordner, in den die Dateien der BTE-Verbindungen geladen werden.</summary>
        string EintragFuerBteFtpTransferPfad();

        /// <summary>Die Adresse des Schaufenster-Abrufs, mit bereits begonnener Abfrage.</summary>
        string SchaufensterAbrufUri();
    }
}
