namespace GlobaleDefinitionen
{
    /// <summary>
    /// Art eines Filterkriteriums. Alle Kriterien einer Liste werden mit AND verknüpft; die Namen,
    /// die der Code dafür benutzt, haben denselben Wert. Datum kennzeichnet einen Datumswert.
    /// </summary>
    public enum Filtertyp
    {
        Standard = 0,
        StandardFilter = Standard,
        Allgemein = Standard,
        OhneAllgemein = Standard,
        Ohne = Standard,
        Und = Standard,
        UND = Standard,
        And = Standard,
        UndFilter = Standard,
        Equal = Standard,
        Numerisch = Standard,
        Selektiv = Standard,
        StartDemBegriffBelegtesFeld = Standard,
        Datum = 1
    }
}
