namespace GlobaleDefinitionen
{
    /// <summary>
    /// Art eines Fehlers. Einträge mit <see cref="keine"/> zählen nicht als Fehler.
    /// </summary>
    public enum FehlerNummer
    {
        keine = 0,
        KeinFehler = keine,
        MiscError = 1,
        DatenbankFehler = 2,
        kritischerFehlerMitCsd = 3
    }
}
