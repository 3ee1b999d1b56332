namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sitzungen auf der Datenbank aus der Konfiguration.
    /// </summary>
    public class DbSessionFactory : IDbSessionFactory
    {
        public IDbSession CreateSession()
        {
            return new DbSession(DatenzugriffFabrik.Verbindungszeichenfolge);
        }
    }
}
