using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Fehlermeldung mit ihrer Nummer; ohne Angabe ist die Nummer <see cref="FehlerNummer.MiscError"/>.
    /// </summary>
    [DataContract]
    public class Fehler
    {
        public Fehler()
        {
            Nummer = FehlerNummer.MiscError;
        }

        [DataMember]
        public string Fehlermeldung { get; set; }

        [DataMember]
        public FehlerNummer Nummer { get; set; }

        public override string ToString()
        {
            return Fehlermeldung;
        }
    }
}
