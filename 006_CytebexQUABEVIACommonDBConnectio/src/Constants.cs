/*
 * Holds the shared names: profile keys for the lookup table and Template, connection-string
 * keywords, file paths appended to ConfigurationPath.Path, the Encrypted flag values and the
 * embedded decryption key.
 */
namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class Constants
    {
        public const string ApplicationServices = "ApplicationServices";
        public const string IVISDM_BCKUP_RESTORE_MGREntities = "IVISDM_BCKUP_RESTORE_MGREntities";
        public const string EntityContext = "EntityContext";
        public const string DMEntities = "DMEntities";
        public const string UserName = "UserName";
        public const string Max_Pool_Size = "Max Pool Size";
        public const string multipleactiveresultsets = "multipleactiveresultsets";
        public const string IVISDM_BCKUP_RESTORE_MGR = "IVISDM_BCKUP_RESTORE_MGR";
        public const string App = "App";
        /// <summary>
        /// Both paths begin with a backslash because they are concatenated directly onto
        /// ConfigurationPath.Path.
        /// </summary>
        public const string ProfileTemplateTxt = @"\DBConnectionProfile.txt";
        public const string PublicKeyTxt = @"\KeyStore\DBPWPublicKey.txt";
        public const string Data_Source = "Data Source";
        public const string initial_catalog = "initial catalog";
        public const string persist_security_info = "persistsecurityinfo";
        public const string User_ID = "User ID";
        public const string Password = "Password";

        /// <summary>
        /// Base64 CSP key blob imported by RSACryptoService.Decrypt; it must pair with the public
        /// key file that Encrypt reads.
        /// </summary>
        public const string PR_KEY = @"<RSA_PRIVATE_KEY_BLOB_BASE64>";

        public const string Yes = "Yes";
        public const string No = "No";
    }
}
