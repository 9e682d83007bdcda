/*
 * Cache entry for a configuration status, keyed by name, with the numeric primary key stored as
 * its string ID.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class CachedConfigStatusDTO : CachedItemDTO
    {
        public CachedConfigStatusDTO(long pkid, string name)
        {
            this.ID = pkid.ToString();
            this.Key = name;
        }
    }
}
