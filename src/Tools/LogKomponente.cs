namespace ElvoNex.Tools
{
    /// <summary>
    /// Namen der Komponenten, die als Quelle eines Protokolleintrags stehen.
    /// </summary>
    public static class LogKomponente
    {
        public const string IPOS = "IPOS";
    }
}
