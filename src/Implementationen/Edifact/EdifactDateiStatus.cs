namespace ElvoNex.Implementationen.Edifact
{
    /// <summary>
    /// Bearbeitungsstand einer EDIFACT-Datei (edli) und eines daraus erzeugten Katalogs oder seiner
    /// Positionen. Neu (0) wartet auf die Bearbeitung.
    /// </summary>
    public enum EdifactDateiStatus : sbyte
    {
        Neu = 0,
        InBearbeitung = 1,
        Gesperrt = 2,
        Importiert = 3,
        ManAuto = 4,
        Fehlerhaft = 9,
        Fehler = Fehlerhaft
    }
}
