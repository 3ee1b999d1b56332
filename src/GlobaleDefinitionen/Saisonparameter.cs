namespace GlobaleDefinitionen
{
    /// <summary>
    /// Saison eines Katalogartikels, als Zahl in waka gespeichert.
    /// </summary>
    public enum Saisonparameter
    {
        KeineSaison = 0,
        Saison1 = 1,
        Saison2 = 2
    }
}
