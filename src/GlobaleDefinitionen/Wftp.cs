/*
 * Data object for one Wftp row, identified by wftp_id, describing an FTP connection: server, path,
 * user name, password as a plain string, passive mode, a byte type, and creator. The remaining
 * fields are plain bool flags with no nullable state.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WftpMapper.
    /// </summary>
    public class Wftp : IAbbildung
    {
        public int wftp_id { get; set; }
        public string wftp_bezeichnung { get; set; }
        public string wftp_server { get; set; }
        public string wftp_pfad { get; set; }
        public string wftp_username { get; set; }
        public string wftp_passwort { get; set; }
        public bool wftp_passiv { get; set; }
        public byte wftp_typ { get; set; }
        public string wftp_ersteller { get; set; }
        public bool wftp_loeschen { get; set; }
        public bool wftp_IstSabu { get; set; }
        public bool wftp_doppelte_dateinamen { get; set; }

        public ElementStatus Status { get; set; }
    }
}
