using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Bedingung auf ein Tabellenfeld, oder mit <see cref="FilterListe"/> eine Gruppe von
    /// Bedingungen, von denen eine zutreffen muss.
    /// </summary>
    [DataContract]
    [KnownType(typeof(System.DateTime))]
    [KnownType(typeof(decimal))]
    public class Filterkriterium
    {
        [DataMember]
        public Filtertyp Filtertyp { get; set; }

        [DataMember]
        public Operator Operator { get; set; }

        [DataMember]
        public string Tabellenfeld { get; set; }

        [DataMember]
        public object Wert { get; set; }

        [DataMember]
        public List<Filterkriterium> FilterListe { get; set; }

        /// <summary>
        /// Eine Liste mit genau einem Kriterium.
        /// </summary>
        public static IList<Filterkriterium> FilterkriterienFuer(Filtertyp filtertyp, Operator op, string tabellenfeld, object wert)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium { Filtertyp = filtertyp, Operator = op, Tabellenfeld = tabellenfeld, Wert = wert }
            };
        }

        /// <summary>
        /// Ein einzelnes Kriterium.
        /// </summary>
        public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, Operator op, string tabellenfeld, object wert)
        {
            return new Filterkriterium { Filtertyp = filtertyp, Operator = op, Tabellenfeld = tabellenfeld, Wert = wert };
        }
    }
}
