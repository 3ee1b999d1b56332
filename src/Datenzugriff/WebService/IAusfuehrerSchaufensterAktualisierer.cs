using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.WebService
{
    /// <summary>
    /// Bucht einen Schaufensterartikel je EAN über dbo.aktualisiere_schaufensterartikel.
    /// </summary>
    public interface IAusfuehrerSchaufensterAktualisierer
    {
        BuchungsergebnisSchaufensterAktualisierer Execute(ServerParameter serverParameter, IBuchungsparameterSchaufensterAktualisierer buchungsparameter);
    }
}
