/*
 * Base for the per-table caches: holds a concurrent ID-to-DTO map and leaves loading, single-row
 * fetch and row conversion to subclasses. The constructor fills the map through the subclass's
 * _Load, and GetItemByID falls back to _FetchItemByID on a miss.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System.Collections.Concurrent;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public abstract class DataCache:IDataCache
    {
        protected int _InitialCacheSize = -1;
        protected ConcurrentDictionary<long, CachedItemDTO> _CacheDic = new ConcurrentDictionary<long, CachedItemDTO>();
        protected ConcurrentDictionary<string, CachedItemDTO> _CacheDicByKey = new ConcurrentDictionary<string, CachedItemDTO>();

        private bool _Inited;

        /// <summary>
        /// Field initializers run before this body, so _CacheDic already exists when the subclass's
        /// _Load runs here.
        /// </summary>
        protected DataCache(int initialSize)
        {
            
            _InitialCacheSize = initialSize;
            _Load();
        }

        protected virtual void  _Init()
        {
            if (_Inited)
            {
                return;
            }

            _Load();

            _Inited = true;
        }
          
        /// <summary>
        /// A hit returns the cached DTO without touching the database; a miss fetches and stores
        /// it.
        /// </summary>
        public CachedItemDTO GetItemByID(long id)
        {
            CachedItemDTO item = null;

            _CacheDic.TryGetValue(id,out item);

            if (item == null)
            {
                item = this._FetchItemByID(id);

                if( item != null)
                {
                    _CacheDic.TryAdd(id,item);

                }
               
            }

            return item;
                        
        }

        public void SetLimit(int limit) 
        {
            _InitialCacheSize = limit; 
        }


        protected abstract CachedItemDTO _FetchItemByID(long id); 
       
        protected abstract void _Load();          
         
        protected abstract CachedItemDTO CreateCachedItemDTO(BaseDO baseDO); 
           
        /// <summary>
        /// The base returns null for every key.
        /// </summary>
        public virtual CachedItemDTO GetItemByKey(string key)
        {
            return null;
        }

        /// <summary>
        /// Upserts one DTO; long.Parse throws FormatException when its ID isn't numeric, while "42"
        /// maps to key 42.
        /// </summary>
        public virtual void Reload(CachedItemDTO cachedDTO)
        {
            long keyId = long.Parse(cachedDTO.ID);

            if( !this._CacheDic.ContainsKey(keyId))
            {
                this._CacheDic.TryAdd(keyId,cachedDTO);
            }
            else
            {
                this._CacheDic[keyId] = cachedDTO;
            }
        }

        public abstract void Reload();
    }
}
