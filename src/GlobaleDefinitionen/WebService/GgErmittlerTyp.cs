namespace ElvoNex.GlobaleDefinitionen.WebService
{
    /// <summary>
    /// Die Regel, nach der die Größen eines Artikels den Größen seines Größengangs zugeordnet werden.
    /// Die *_LIEFERANT-Regeln vergleichen wie ihre FEDAS-Gegenstücke, der Größengang wurde aber
    /// nicht aus dem FEDAS-Größengang des Artikels, sondern aus seinen Größen ermittelt.
    /// Namen, die der Code für dieselbe Regel benutzt, haben denselben Wert.
    /// </summary>
    public enum GgErmittlerTyp
    {
        UNBEKANNT = 0,
        NichtEingetragen = UNBEKANNT,
        NURMINUS,
        SCHUH,
        SCHUH_MINUS_AUF_HALBE_GROESSEN,
        SCHUH_KOMMA_AUF_PUNKT,
        FEDAS,
        FEDAS_OHNE_SLASH,
        FEDAS_MINUS_AUF_HALBE_GROESSEN,
        FEDAS_OHNE_MINUS_OHNE_SLASH,
        FEDAS_OHNE_SLASH_OHNE_MINUS,
        FEDAS_PUNKT_AUF_KOMMA,
        FEDAS_LIEFERANT,
        FEDAS_OHNE_SLASH_LIEFERANT,
        FEDAS_OHNE_MINUS_OHNE_SLASH_LIEFERANT,
        FEDAS_OHNE_SLASH_OHNE_MINUS_LIEFERANT,
        FEDAS_PUNKT_AUF_KOMMA_LIEFERANT,
        BTE,
        Bte = BTE
    }
}
