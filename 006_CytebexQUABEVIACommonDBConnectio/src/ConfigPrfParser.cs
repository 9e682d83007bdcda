/*
 * Reads the database profile text file into a ConfigDO. When the file's Encrypted flag is No, it
 * first rewrites the file so that the password is stored RSA-encrypted and the flag reads Yes.
 * _Parse copies each Name=Value line into the matching property, and LoadDBConfiguration then
 * either rewrites the file or decrypts the stored password.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;
using System.IO;

using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class ConfigPrfParser
    {
        private ConfigDO _Parse(string FilePath)
        {
            string[] lines = File.ReadAllLines(FilePath, Encoding.UTF8);
            ConfigDO parms = new ConfigDO();
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                    continue;

                // Count 2 splits only at the first '=', so a base64 password ending in '=' padding
                // stays whole; every non-blank line therefore needs an '=' to supply split[1].
                string[] split = lines[i].Split(new char[] { '=' }, 2);
                // All whitespace is stripped from the name, so "Initial Catalog = x" maps to
                // InitialCatalog; the name must then match a property exactly, case included,
                // while the value keeps its spaces, here " x".
                string propName = Regex.Replace(split[0], @"\s+", "");
                PropertyInfo prop = parms.GetType().GetProperty(propName);
                prop.SetValue(parms, Convert.ChangeType(split[1], prop.PropertyType), null);
            }

            return parms;
        }

        public ConfigDO LoadDBConfiguration()
        {
            string FilePath = ConfigurationPath.Path + Constants.ProfileTemplateTxt;
            ConfigDO config = _Parse(FilePath);

            // change Encrypted flag
            // change Password with Encrypt password if password is not encrypted
            string isEncrpt = config.Encrypted == null ? null : config.Encrypted.Trim();
            // Only the flag "No" (any case, surrounding spaces ignored) triggers rewriting; any other value leaves the
            // file and password untouched.
            if(string.Equals(isEncrpt, Constants.No , StringComparison.OrdinalIgnoreCase))
            {
                string encryptedPassword = RSACryptoService.Encrypt(config.Password);
                string fileContentString = File.ReadAllText(FilePath, Encoding.UTF8);
                fileContentString = fileContentString.Replace(config.Encrypted, Constants.Yes);
                fileContentString = fileContentString.Replace(config.Password, encryptedPassword);
                if ((File.GetAttributes(FilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(FilePath, File.GetAttributes(FilePath) & ~FileAttributes.ReadOnly);
                }
                File.WriteAllText(FilePath, fileContentString, Encoding.UTF8);
            }

            // isEncrpt still holds the flag as read, so right after a rewrite this is skipped and
            // the plaintext password just read is returned; on later loads the stored ciphertext
            // is trimmed and decrypted.
            if (string.Equals(isEncrpt, Constants.Yes, StringComparison.OrdinalIgnoreCase))
            {
                config.Password = RSACryptoService.Decrypt(config.Password.Trim());
            }

            return config;
        }
    }
}
