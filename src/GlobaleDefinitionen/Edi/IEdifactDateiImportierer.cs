namespace ElvoNex.GlobaleDefinitionen.Edi
{
    /// <summary>
    /// Importiert eine EDIFACT-Datei mit dem Wandler, den ihr Inhalt verlangt.
    /// </summary>
    public interface IEdifactDateiImportierer : IImportierer
    {
        /// <summary>Wird in den Kopf jedes Katalogs der Datei übernommen.</summary>
        bool IstSabu { get; set; }
    }
}
