/*
 * Read-only cached RCM tracking status entry. The numeric key becomes the inherited string ID, and
 * name, resource key and code are stored unchanged.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedRCMTrackingStatusDTO : CachedItemDTO
    {
        private String _name;
        private String _rsKey;
        private String _code;

        public CachedRCMTrackingStatusDTO(Int64 pkid, String name, String rsKey, String code)
        {
            ID = pkid.ToString();
            _name = name;
            _rsKey = rsKey;
            _code = code;
        }

        public String Name { get { return _name; } }

        public String RSKey { get { return _rsKey; } }

        public String Code { get { return _code; } }
    }
}
