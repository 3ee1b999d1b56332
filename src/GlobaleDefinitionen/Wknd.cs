/*
 * Data object for one Wknd customer row holding ILN, number, short name, a type byte, country,
 * member code, token, and flags for permission, ECC, Sabu and Bte. ekat_ecc_lastchgdate is
 * nullable and carries an ekat prefix instead of wknd_.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WkndMapper.
    /// </summary>
    public class Wknd : IAbbildung
    {
        public string wknd_iln { get; set; }
        public string wknd_nr { get; set; }
        public string wknd_kurz { get; set; }
        public bool wknd_darf { get; set; }
        public byte wknd_typ { get; set; }
        public string wknd_land { get; set; }
        public string wknd_mitg { get; set; }
        public bool wknd_ecc { get; set; }
        public bool wknd_IstSabu { get; set; }
        public bool wknd_Bte { get; set; }
        public string wknd_token { get; set; }
        public DateTime? ekat_ecc_lastchgdate { get; set; }

        public ElementStatus Status { get; set; }
    }
}
