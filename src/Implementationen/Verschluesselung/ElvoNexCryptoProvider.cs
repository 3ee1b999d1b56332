/*
 * Encrypts and decrypts strings with AES under a key derived from a configured passphrase. Encrypt
 * puts a fresh IV in front of the ciphertext and Decrypt splits it off again, so each call is
 * self-contained and only the key is shared between calls.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Implementationen.Verschluesselung
{
    /// <summary>
    /// AES-Verschlüsselung mit einem Schlüssel aus der Einstellung "Verschluesselungsschluessel".
    /// Der Geheimtext ist Base64 aus einem zufälligen IV und den verschlüsselten UTF-8-Bytes;
    /// null und Leertext bleiben unverändert; ein Text, der kein solcher Geheimtext ist, lässt das
    /// Entschlüsseln fehlschlagen.
    /// </summary>
    public class ElvoNexCryptoProvider : ICryptoProvider
    {
        private readonly byte[] _Schluessel;

        public ElvoNexCryptoProvider()
            : this(ConfigurationManager.AppSettings["Verschluesselungsschluessel"])
        {
        }

        public ElvoNexCryptoProvider(string schluessel)
        {
            // A missing or empty setting stops construction, so a provider never exists without a
            // key.
            if (string.IsNullOrEmpty(schluessel))
            {
                throw new ConfigurationErrorsException("Die Einstellung 'Verschluesselungsschluessel' fehlt.");
            }
            using (var sha = SHA256.Create())
            {
                // SHA-256 turns a passphrase of any length into 32 bytes, which makes the cipher
                // AES-256.
                _Schluessel = sha.ComputeHash(Encoding.UTF8.GetBytes(schluessel));
            }
        }

        public string Encrypt(string klartext)
        {
            if (string.IsNullOrEmpty(klartext))
            {
                return klartext;
            }
            using (var aes = Aes.Create())
            {
                aes.Key = _Schluessel;
                // A new random IV on each call means the same plaintext gives a different
                // ciphertext every time.
                aes.GenerateIV();
                using (var ziel = new MemoryStream())
                {
                    // The IV is written first and unencrypted, so Decrypt can read it back from
                    // the first block.
                    ziel.Write(aes.IV, 0, aes.IV.Length);
                    using (var crypto = new CryptoStream(ziel, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] daten = Encoding.UTF8.GetBytes(klartext);
                        crypto.Write(daten, 0, daten.Length);
                    }
                    // This runs only after the CryptoStream is disposed, because disposing it
                    // writes the final padded block.
                    return Convert.ToBase64String(ziel.ToArray());
                }
            }
        }

        public string Decrypt(string geheimtext)
        {
            if (string.IsNullOrEmpty(geheimtext))
            {
                return geheimtext;
            }
            byte[] daten = Convert.FromBase64String(geheimtext);
            using (var aes = Aes.Create())
            {
                aes.Key = _Schluessel;
                // BlockSize is 128 bits, so the IV is the first 16 bytes. Input that is shorter
                // than that, or that is not valid Base64, throws.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(daten, iv, iv.Length);
                aes.IV = iv;
                using (var entschluessler = aes.CreateDecryptor())
                {
                    byte[] klar = entschluessler.TransformFinalBlock(daten, iv.Length, daten.Length - iv.Length);
                    return Encoding.UTF8.GetString(klar);
                }
            }
        }
    }
}
