using FileHelpers;

namespace ElvoNex.Implementationen.WebService
{
    /// <summary>
    ///     Die einzelne CSV-Zeile.
    /// </summary>
    [DelimitedRecord(",")]
    [IgnoreEmptyLines()]
    public class CsvPripZeile
    {
        /// <summary>
        ///     Das Marken-Kürzel.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_marke;

        /// <summary>
        ///     Die Herstellerartikelnummer.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_herst_artnr;

        /// <summary>
        ///     Die Lieferantenartikelnummer.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_artnr;

        /// <summary>
        ///     Die Artikelbezeichnung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_artikelname;

        /// <summary>
        ///     Die Artikelkurzbezeichnung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prik_name;

        /// <summary>
        ///     Die Hersteller-GLN.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_gln_hersteller;

        /// <summary>
        ///     Die EAN.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_ean;

        /// <summary>
        ///     Die Lieferantengröße.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_groesse;

        /// <summary>
        ///     Die Größengruppe.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_gg;

        /// <summary>
        ///     Die Artikelbeschreibung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_beschreibung;

        /// <summary>
        ///     Die Lieferantenfarbe.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_farbe;

        /// <summary>
        ///     Die Farbbezeichnung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_farbe_bez;

        /// <summary>
        ///     Die Eastfarbe.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_eas_farbe;

        /// <summary>
        ///     Das Lieferantenmaterial.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_material;

        /// <summary>
        ///     Der Bilddateiname.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_bildname;

        /// <summary>
        ///     Die Saisoninformation der Position.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_saison_info;

        /// <summary>
        ///     Die Saisonparameter der Position.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_saison_parameter;

        /// <summary>
        ///     Der Saisoncode dazu.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_saison_name;

        /// <summary>
        ///     Das Saisonjahr der Position.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_saison_jahr;

        /// <summary>
        ///     Die Einkaufswährung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_ek_waer;

        /// <summary>
        ///     Der Einkaufspreis Brutto.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_ek_brutto;

        /// <summary>
        ///     Das Verkaufswährung.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_vk_waer;

        /// <summary>
        ///     Der Verkaufspreis (UVP) der Position.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_vk_soll;

        /// <summary>
        ///     Der Mehrwertsteuersatz für die Position.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_mwst_proz;

        /// <summary>
        ///     Die Materialnummer.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_material_id;

        /// <summary>
        ///     Die Lieferantenweite.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_lief_weite;

        /// <summary>
        ///     Die EAS WGRU.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string prip_wgru_eas;

        /// <summary>
        /// Die Warengruppe.
        /// </summary>
        [FieldQuoted()]
        [FieldTrim(TrimMode.Both)]
        public string WG;
    }
}
