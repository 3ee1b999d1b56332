namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// Sortimentskennzeichen einer EAN.
    /// </summary>
    public class StkzEan
    {
        public string Ean { get; set; }
        public string Stkz { get; set; }
    }
}
