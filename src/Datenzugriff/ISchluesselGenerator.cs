using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Vergibt die Schlüssel einer Tabelle; jeder Aufruf verbraucht einen.
    /// </summary>
    public interface ISchluesselGenerator
    {
        int HoleSchluesselFuer(ServerParameter serverParameter);

        /// <summary>Vergibt die folgenden Schlüssel in der Transaktion dieses Zugangs.</summary>
        void InitialisiereSchluesselGenerator(IDbZugriff dbZugriff);
    }
}
