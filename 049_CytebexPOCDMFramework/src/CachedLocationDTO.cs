/*
 * Caches one location with its name, type name, parent key and two flags, and stores the numeric
 * key on the base as string ID. Name and the two flags are fixed at construction. Parent key and
 * type name can be changed later.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedLocationDTO : CachedItemDTO
    {
        private string _Name;
        /// <summary>
        /// The parent key is kept as a string, unlike the numeric pkid of the location itself.
        /// </summary>
        private string _LocationParentPKID;
        private string _LocTypeName;
        private bool _IsRoot;

        private bool _isBase;

     
        /// <summary>
        /// isRoot comes before isBase and both are bool, so swapping them at a call site compiles
        /// without warning.
        /// </summary>
        public CachedLocationDTO(long pkid,string name, string typeName, bool isRoot,bool isBase, string locationParentPKID)
        {
            ID = pkid +"";
            _Name = name;
            _LocTypeName = typeName;
            _isBase = isBase;
            _IsRoot = isRoot;
            _LocationParentPKID = locationParentPKID;
        }

        //Public Members
        public string Name
        {
            get
            {
                return this._Name;
            }
        }

        public string LocationParentPKID
        {
            get
            {
                return _LocationParentPKID;
            }
            set
            {
                _LocationParentPKID = value; 
            }
        }

        public string LocationTypeName
        {
            get
            {
                return this._LocTypeName;
            }
            set
            {
                _LocTypeName = value;
            }
        }
        public bool IsRoot
        {
            get
            {
                return _IsRoot;
            }
        }

        public bool IsBase
        {
            get
            {
                return _isBase;
            }
        }
    }
}
