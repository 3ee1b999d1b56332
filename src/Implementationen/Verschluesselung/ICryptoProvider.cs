namespace Implementationen.Verschluesselung
{
    /// <summary>
    /// Ver- und Entschlüsselt Texte, die nicht im Klartext gespeichert werden.
    /// </summary>
    public interface ICryptoProvider
    {
        string Encrypt(string klartext);

        string Decrypt(string geheimtext);
    }
}
