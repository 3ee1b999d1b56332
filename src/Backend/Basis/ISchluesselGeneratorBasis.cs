using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Vergibt den nächsten Schlüssel einer beliebigen Tabelle.
    /// </summary>
    public interface ISchluesselGeneratorBasis
    {
        int HoleSchluesselFuer(ServerParameter serverParameter, string tabelle);
    }
}
