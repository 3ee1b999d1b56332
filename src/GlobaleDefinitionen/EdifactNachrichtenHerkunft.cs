namespace GlobaleDefinitionen
{
    /// <summary>
    /// Herkunft eines Katalogs, wie sie in wkat_herkunft steht.
    /// </summary>
    public enum EdifactNachrichtenHerkunft
    {
        /// <summary>Interner Katalog (BTE).</summary>
        Intern = 1
    }
}
