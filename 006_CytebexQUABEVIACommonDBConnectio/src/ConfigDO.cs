/*
 * Holds one database profile's settings as strings, filled by property name from the profile text
 * file.
 */
namespace Cytebex.POC.Common.DBConnectionProfileMgr
{
    public class ConfigDO
    {
        public string Source { get; set; }
        public string InitialCatalog { get; set; }
        public string UserID { get; set; }
        public string PersistSecurityInfo { get; set; }
        public string Password { get; set; }
        public string Encrypted { get; set; }
    }
}
