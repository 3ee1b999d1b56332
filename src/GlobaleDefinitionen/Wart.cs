/*
 * Data object for one Wart article row keyed by wart_key_wart. It carries GLN, article number,
 * EAS, FEDAS and selviro codes, image name and FTP folder, dimensions, sortiment mark, sales
 * status, and access counter and date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Datenobjekt, gelesen und geschrieben von WartMapper.
    /// </summary>
    public class Wart : IAbbildung
    {
        /// <summary>
        /// The only property here without the wart_ prefix, matching WkatErsteller on Waka.
        /// </summary>
        public string WkatErsteller { get; set; }
        public int wart_key_wart { get; set; }
        public string wart_gln { get; set; }
        public string wart_artnr { get; set; }
        public string wart_ausfuehrung { get; set; }
        public string wart_modell { get; set; }
        public string wart_wgru_eas { get; set; }
        public string wart_wgru_fedas { get; set; }
        public string wart_eas_farbe { get; set; }
        public string wart_farbe { get; set; }
        public string wart_material { get; set; }
        public string wart_gg { get; set; }
        public string wart_gg_fedas { get; set; }
        public string wart_marke { get; set; }
        public string wart_land { get; set; }
        public string wart_bildname { get; set; }
        public string wart_ftp_bildverzeichnis { get; set; }
        public string wart_weite { get; set; }
        public bool wart_manueller_artikel { get; set; }
        public string wart_selviro_artnr { get; set; }
        public string wart_wgru_selviro { get; set; }
        public string wart_wgru_selviro_bez { get; set; }
        public string wart_sortimentskennzeichen { get; set; }
        /// <summary>
        /// Kept apart from wart_editdat, so a change to the sortiment mark carries its own date.
        /// </summary>
        public DateTime? wart_editdat_sortimentskennzeichen { get; set; }
        public string wart_konditionsgruppe { get; set; }
        /// <summary>
        /// Dimensions and net weight are nullable decimals, where null means not given rather than
        /// zero.
        /// </summary>
        public decimal? wart_laenge { get; set; }
        public decimal? wart_breite { get; set; }
        public decimal? wart_hoehe { get; set; }
        public decimal? wart_nettogewicht { get; set; }
        /// <summary>
        /// A nullable byte holding 0 to 255, not a bool.
        /// </summary>
        public byte? wart_sortiert { get; set; }
        public string wart_vertriebsstatus { get; set; }
        public int wart_abrufzaehler { get; set; }
        public DateTime? wart_letztes_abrufdatum { get; set; }
        public DateTime? wart_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
