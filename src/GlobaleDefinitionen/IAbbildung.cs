namespace GlobaleDefinitionen
{
    /// <summary>
    /// Gemeinsame Schnittstelle der Datenobjekte: jedes trägt seinen Bearbeitungsstand.
    /// </summary>
    public interface IAbbildung
    {
        ElementStatus Status { get; set; }
    }
}
