namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen von FrggMapper: eine Größe eines Größengangs mit ihrer Druckgröße und
    /// ihrer Position im Größengang.
    /// </summary>
    public class Frgg : IAbbildung
    {
        public string frgg_gg { get; set; }
        public string frgg_druckgroesse { get; set; }
        public int? frgg_pos_ref { get; set; }

        public ElementStatus Status { get; set; }
    }
}
