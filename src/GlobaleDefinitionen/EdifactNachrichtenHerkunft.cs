namespace GlobaleDefinitionen
{
    /// <summary>
    /// Herkunft eines Katalogs, wie sie in wkat_herkunft steht; die Werte sind die von
    /// <see cref="ElvoNex.Implementationen.WebService.WkatHerkunft"/>.
    /// </summary>
    public enum EdifactNachrichtenHerkunft
    {
        /// <summary>Interner Katalog (BTE).</summary>
        Intern = ElvoNex.Implementationen.WebService.WkatHerkunft.Bte
    }
}
