namespace ElvoNex.Implementationen.Edifact.Import
{
    /// <summary>
    /// Art eines EDIFACT-Segments nach seinem Kennzeichen. Die Schreibweisen, die der Code für
    /// dasselbe Kennzeichen benutzt (Lin/LIN, Ftx/FTX …), haben denselben Wert.
    /// </summary>
    public enum SegmentTyp
    {
        /// <summary>Ein Kennzeichen, das hier nicht aufgeführt ist.</summary>
        Unbekannt = 0,
        UnknownSegment = Unbekannt,

        Una,
        UNA = Una,
        Unb,
        UNB = Unb,
        Unh,
        Unt,
        UNT = Unt,
        Unz,
        Uns,
        Bgm,
        Dtm,
        Rff,
        Nad,
        Cux,
        Tax,
        Pgi,
        Lin,
        LIN = Lin,
        Pia,
        Imd,
        Qty,
        Pri,
        Ali,
        Ftx,
        FTX = Ftx,
        Mea,
        MEA = Mea,
        Moa
    }
}
