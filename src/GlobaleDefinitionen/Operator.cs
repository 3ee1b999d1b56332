namespace GlobaleDefinitionen
{
    /// <summary>
    /// Vergleich eines Filterkriteriums.
    /// </summary>
    public enum Operator
    {
        Gleich = 0,
        Ungleich,
        GroesserAls,
        GroesserGleich,
        IstNull,
        IstNichtNull,
        /// <summary>Der Wert ist eine mit Komma getrennte Liste: feld IN (wert).</summary>
        SelectIn
    }
}
