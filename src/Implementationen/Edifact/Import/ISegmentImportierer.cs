namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Liest die Sätze einer Datei.
    /// </summary>
    public interface ISegmentImportierer
    {
        object[] ImportiereSegmente(string dateiname);
    }
}
