using System;
using System.Security.Cryptography;
using System.Text;

namespace Cytebex.POC.Shared.CryptMgnt
{
    /// <summary>
    /// Makes the licence key and the date codes that LicenseMgr compares with the stored ones: a
    /// one-way derivation (SHA-256) of the inputs alone, with no key.
    /// </summary>
    public class CryptMgr
    {
        /// <summary>
        /// The licence key of a machine's host id and the product serial number.
        /// </summary>
        public string CreateLicenseKey(string hostId, string serialNum)
        {
            return Derive("LicKey", hostId + "|" + serialNum);
        }

        /// <summary>
        /// The code of a date given as yyyyMMdd.
        /// </summary>
        public string CreateDateCode(string date)
        {
            return Derive("DateCode", date);
        }

        private static string Derive(string kind, string input)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(kind + ":" + (input ?? string.Empty)));
                // 16 bytes in hex, in groups of four: XXXX-XXXX-...
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 16; i++)
                {
                    if (i > 0 && i % 2 == 0)
                    {
                        sb.Append('-');
                    }
                    sb.Append(hash[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
