namespace ElvoNex.Implementationen.Exporte.Implementationen
{
    /// <summary>
    /// Die Gruppen, für die Kataloge erstellt werden; verglichen mit dem Format eines Katalogs.
    /// </summary>
    public enum ExportGruppen
    {
        IPOS,
        ElvoNexCom,
        SELVIRO
    }
}
