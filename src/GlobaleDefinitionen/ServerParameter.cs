using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Angaben des Aufrufers, die jede Serveroperation mitbekommt: Mandant, Bearbeiter und Benutzer.
    /// Die Verbindung zur Datenbank trägt sie nicht; die kommt aus der Konfiguration.
    /// </summary>
    [DataContract]
    public class ServerParameter
    {
        /// <summary>Mandant, gebunden als @Mandant.</summary>
        [DataMember]
        public byte Mandant { get; set; }

        /// <summary>Nummer des Bearbeiters, gebunden als @Editor.</summary>
        [DataMember]
        public short Editor { get; set; }

        /// <summary>Benutzerkennung für die Protokollierung.</summary>
        [DataMember]
        public string UserId { get; set; }

        /// <summary>Die Installation gehört zu Selviro: Katalognummern verlieren ihre laufende Nummer.</summary>
        [DataMember]
        public bool IposSelviro { get; set; }
    }
}
