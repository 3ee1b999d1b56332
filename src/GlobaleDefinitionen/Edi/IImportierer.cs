using global::GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Edi
{
    /// <summary>
    /// Importiert eine Datei aus dem Transferverzeichnis.
    /// </summary>
    public interface IImportierer
    {
        /// <param name="dateiname">Der volle Pfad der Datei.</param>
        void Importiere(ServerParameter serverParameter, string dateiname);
    }
}
