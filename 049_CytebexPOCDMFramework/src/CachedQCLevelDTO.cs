/*
 * Read-only cached QC level entry. The constructor stores the numeric key as the inherited string
 * ID, so 7 becomes "7", and keeps name, description and code as given.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedQCLevelDTO : CachedItemDTO
    {
        private String _levelName;
        private String _levelDesc;
        private String _levelCode;

        public CachedQCLevelDTO(Int64 pkid, String levelName, String levelDesc, String levelCode)
        {
            ID = pkid.ToString();
            _levelName = levelName;
            _levelDesc = levelDesc;
            _levelCode = levelCode;
        }

        public String LevelName { get { return _levelName; } }

        public String LevelDesc { get { return _levelDesc; } }

        public String LevelCode { get { return _levelCode; } }
    }

}
