namespace GlobaleDefinitionen
{
    /// <summary>
    /// Art der Datenbank, mit der die Anwendung arbeitet.
    /// </summary>
    public enum DatenbankVerbindung
    {
        MySql = 0,
        MsSql = 1,
        MsSqlServer = MsSql
    }
}
