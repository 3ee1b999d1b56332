/*
 * Holds one record as auto-properties for WmktMapper, including server, port, login and password
 * values. Status comes from IAbbildung.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WmktMapper.
    /// </summary>
    public class Wmkt : IAbbildung
    {
        public byte wmkt_mandant { get; set; }
        public int wmkt_key_wmkt { get; set; }
        public string wmkt_wmkt { get; set; }
        public string wmkt_bez { get; set; }
        public string wmkt_name { get; set; }
        public string wmkt_adresse { get; set; }
        public string wmkt_server { get; set; }
        public int wmkt_port { get; set; }
        public string wmkt_login { get; set; }
        /// <summary>
        /// Two password strings sit side by side; nothing here derives one from the other, so
        /// whoever fills the object must set each itself.
        /// </summary>
        public string wmkt_passwort { get; set; }
        public string wmkt_client_id { get; set; }
        public sbyte wmkt_ssl_tls { get; set; }
        public sbyte wmkt_mailserververbindungsart { get; set; }
        public bool wmkt_loeschen { get; set; }
        public string wmkt_format { get; set; }
        public short wmkt_editor { get; set; }
        public DateTime wmkt_editdat { get; set; }
        /// <summary>
        /// Nullable, so a record can have no wmkt_key_kund at all, unlike the non-nullable int key
        /// above.
        /// </summary>
        public int? wmkt_key_kund { get; set; }
        public string wmkt_passwort_entschluesselt { get; set; }

        public ElementStatus Status { get; set; }
    }
}
