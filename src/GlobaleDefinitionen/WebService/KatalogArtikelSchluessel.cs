using System.Runtime.Serialization;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// Schlüssel eines Katalogartikels: Artikel (waka) und Katalog (wkat).
    /// </summary>
    [DataContract]
    public class KatalogArtikelSchluessel
    {
        [DataMember]
        public int ArtikelKey { get; set; }

        [DataMember]
        public int KatalogKey { get; set; }
    }
}
