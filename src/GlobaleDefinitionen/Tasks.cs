namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Arten geplanter Aufgaben; die Werte sind die der Aufgabentabelle.
    /// </summary>
    public enum Tasks
    {
        UnbekannterTask = 0,
        EdiffactImport,
        WsArtikeldatenImport,
        PricatArtikelImportieren,
        ZastAktualisierenEdiKatalog,
        EkSetImport,
        BildDownload,
        SchaufensterImport,
        SchaufensterExport,
        Waka01,
        Exportieren,
        WsDatenEntfernen,
        CsvDownload,
        ElvoNexSchaufensterExport,
        Lanvoro,
        SelviroLangtextImport
    }
}
