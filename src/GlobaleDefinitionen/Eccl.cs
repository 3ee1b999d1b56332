namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen von EcclMapper: die Id, unter der ein Lieferant (GLN) seine Dateien
    /// ablegt.
    /// </summary>
    public class Eccl : IAbbildung
    {
        public string eccl_gln { get; set; }
        public string eccl_id { get; set; }

        public ElementStatus Status { get; set; }
    }
}
