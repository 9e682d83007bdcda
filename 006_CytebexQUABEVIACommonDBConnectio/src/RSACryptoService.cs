/*
 * Encrypts the profile password with a public key read from the key store file and decrypts it
 * with the private key blob held in Constants. Each call builds a fresh provider. Ciphertext
 * travels as base64 text.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class RSACryptoService
    {
        public static string Decrypt(string encryptedText)
        {
            CspParameters cp = new CspParameters
            {
                ProviderType = 1
            }; // default provider.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cp);

            // Import privat key
            rsa.ImportCspBlob(Convert.FromBase64String(Constants.PR_KEY));

            // decrypt
            byte[] cipher = Convert.FromBase64String(encryptedText);
            // false selects PKCS#1 v1.5 padding, matching Encrypt; ciphertext made with another
            // key or padding makes this throw.
            byte[] original = rsa.Decrypt(cipher, false);

            return Encoding.UTF8.GetString(original, 0, original.Length);
        }

        public static string Encrypt(string plainText)
        {
            string pubBase64 = File.ReadAllText(ConfigurationPath.Path + Constants.PublicKeyTxt);

            CspParameters cp = new CspParameters
            {
                ProviderType = 1
            }; // default provider.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(cp);

            // Import public key
            rsa.ImportCspBlob(Convert.FromBase64String(pubBase64));

            byte[] original = Encoding.UTF8.GetBytes(plainText);
            // With PKCS#1 v1.5 padding, the plaintext's UTF-8 bytes must fit in the key size minus
            // 11 bytes.
            byte[] cipher = rsa.Encrypt(original, false);

            return Convert.ToBase64String(cipher);
        }
    }
}
