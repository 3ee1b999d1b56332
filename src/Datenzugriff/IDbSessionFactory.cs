namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liefert bei jedem Aufruf eine neue Sitzung.
    /// </summary>
    public interface IDbSessionFactory
    {
        IDbSession CreateSession();
    }
}
