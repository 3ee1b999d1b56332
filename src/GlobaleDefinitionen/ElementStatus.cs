namespace GlobaleDefinitionen
{
    /// <summary>
    /// Bearbeitungsstand eines Datenobjekts; er entscheidet, ob beim Speichern eingefügt, geändert
    /// oder gelöscht wird. Die Namen, die der Code für denselben Stand benutzt, haben denselben Wert.
    /// </summary>
    public enum ElementStatus
    {
        /// <summary>So aus der Datenbank gelesen, nicht bearbeitet.</summary>
        Geladen = 0,
        Unchanged = Geladen,
        Bereit = Geladen,
        Unveraendert = Geladen,
        Unbearbeitet = Geladen,
        WieGeladen = Geladen,
        IstVollstaendig = Geladen,
        GespeichertUnveraendert = Geladen,
        Gelesen = Geladen,
        ExistiertDatenbank = Geladen,
        Original = Geladen,
        DatenAusDatenbank = Geladen,
        Gueltig = Geladen,

        /// <summary>Noch nicht in der Datenbank.</summary>
        Neu = 1,
        New = Neu,
        Angelegt = Neu,
        NochNichtVorhanden = Neu,

        /// <summary>Gelesen und geändert, oder als bestehend markiert: Speichern ändert den Datensatz.</summary>
        Geaendert = 2,
        Bestehend = Geaendert,
        Verändert = Geaendert,
        Editiert = Geaendert,

        /// <summary>Zum Löschen vorgemerkt.</summary>
        Geloescht = 3,
        Deleted = Geloescht
    }
}
