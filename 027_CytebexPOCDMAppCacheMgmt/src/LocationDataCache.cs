/*
 * Keeps a single shared cache of locations, each reduced to a CachedLocationDTO holding its ID,
 * name, type name, root and base flags and parent ID, keyed by ID as a long. _Load adds only
 * missing keys, Reload also replaces existing entries, and _FetchItemByID loads one location on
 * demand; all build entries through CreateCachedItemDTO. GetCachedLocationDTOList exposes the
 * cached values as a typed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections.Concurrent;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System.Data.Objects;


namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class LocationDataCache : DataCache
    {
        protected static LocationDataCache _DataCacheInstance;
        
        protected LocationDataCache(int size): base(size)
        {
        }

        /// <summary>
        /// This returns the base DataCache type, so callers must cast to LocationDataCache to reach
        /// GetCachedLocationDTOList; initialSize matters only on the first call.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new LocationDataCache(initialSize);
            }

            return _DataCacheInstance;
        }

        /// <summary>
        /// Returns a new list on each call, so changes to the list don't touch the cache, but the
        /// DTOs in it are the cached objects themselves; the cast assumes every value is a
        /// CachedLocationDTO.
        /// </summary>
        public List<CachedLocationDTO> GetCachedLocationDTOList()
        {
            List<CachedLocationDTO> locationList = new List<CachedLocationDTO>();
            if (_CacheDic == null)
                return null;

            foreach (var cachedItem in _CacheDic.Values)
                locationList.Add((CachedLocationDTO)cachedItem);

            return locationList;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            DataAccessor accessor = new DataAccessor();

            var obj = accessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            // Unlike the other caches here, a missing ID yields null instead of an exception from
            // First.
            if (obj == null)
                return null;
            CachedItemDTO item = CreateCachedItemDTO(obj);

            if (!_CacheDic.ContainsKey(long.Parse(item.ID)))
            {
                _CacheDic.TryAdd(long.Parse(item.ID), item);
            }

            accessor.Dispose();

            return item;
        }

        protected override void _Load()
        {
            DataAccessor accessor = new DataAccessor();

            var items = accessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                if (cachedItem.ID != null && long.TryParse(cachedItem.ID.ToString(), out result))
                {
                    if (!_CacheDic.ContainsKey(result))
                        _CacheDic.TryAdd(result, cachedItem);
                }
            }

            accessor.Dispose();
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            LocationDO location = baseDO as LocationDO;
            // A location counts as root when its type has no parent type, whether or not the
            // location itself has a parent; parentID stays null for a location with no
            // LocationParent.
            bool isRoot = location.LocationType.LocationTypeParent == null;
            bool isBase = location.LocationType.IsBase;
            string parentID = location.LocationParent != null ? location.LocationParent.ID.ToString():null;
            CachedLocationDTO locationDTO = new CachedLocationDTO(location.ID, location.Name, location.LocationType.Name,isRoot,isBase,parentID);

            return locationDTO;
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                if (cachedItem.ID != null && long.TryParse(cachedItem.ID.ToString(), out result))
                {
                    // Existing keys get the new DTO, so renamed or re-parented locations show
                    // fresh values; nothing is removed for rows the query no longer returns.
                    if (!_CacheDic.ContainsKey(result))
                        _CacheDic.TryAdd(result, cachedItem);
                    else
                        _CacheDic[result] = cachedItem;
                }
            }

            accessor.Dispose();
        }
    }
}
