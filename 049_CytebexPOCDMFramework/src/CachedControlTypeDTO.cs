/*
 * Read-only cached control type entry. The constructor turns the numeric key into the inherited
 * string ID and keeps name, resource key and level as strings. A null level gives an empty Level
 * string, because Nullable ToString returns that when there is no value.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedControlTypeDTO : CachedItemDTO
    {
        private String _name;
        private String _rsKey;
        private String _level;

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="pkid"></param>
        /// <param name="name"></param>
        /// <param name="rsKey"></param>
        public CachedControlTypeDTO(Int64 pkid, String name, String rsKey,int? level)
        {
            ID = pkid.ToString();
            _name = name;
            _rsKey = rsKey;
            _level = level.ToString();
        }

        public String Name { get { return _name; } }

        public String RSKey { get { return _rsKey; } }

        public String Level { get { return _level; } }
    }
}
