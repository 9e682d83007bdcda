/*
 * Keeps a single shared cache of RCM tracking statuses, each reduced to a
 * CachedRCMTrackingStatusDTO with ID, name, RSKey and code, keyed by ID as a long. _Load fills
 * keys not yet present, Reload refreshes all rows the query returns, replacing cached ones, and
 * _FetchItemByID brings in one status on demand. Each of these opens a DataAccessor, queries with
 * OverwriteChanges so database values win over tracked ones, and disposes it afterwards.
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
    public class RCMTrackingStatusDataCache : DataCache
    {
        protected static RCMTrackingStatusDataCache _DataCacheInstance;

        protected RCMTrackingStatusDataCache(int size): base(size) 
        {
        }

        /// <summary>
        /// The first call fixes the size passed to the base; later calls return the same instance.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new RCMTrackingStatusDataCache(initialSize);
            }

            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            DataAccessor accessor = new DataAccessor();

            // First throws if the ID is absent, so this never returns null.
            var obj = accessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();

            CachedItemDTO item = CreateCachedItemDTO(obj);

            // An existing entry is left in place, so the cached and returned objects can differ
            // after this call.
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
            var items = accessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges);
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

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                // IDs that are null or not numeric are skipped rather than stored under a bad key.
                if (cachedItem.ID != null && long.TryParse(cachedItem.ID.ToString(), out result))
                {
                    if (!_CacheDic.ContainsKey(result))
                        _CacheDic.TryAdd(result, cachedItem);
                    else
                        _CacheDic[result] = cachedItem;
                }
            }

            accessor.Dispose();
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            // The as cast yields null for any other BaseDO type, and the next line then fails on
            // the member access.
            RCMTrackingStatusDO rcmTrackingStatus = baseDO as RCMTrackingStatusDO;
            CachedItemDTO cachedItem = new CachedRCMTrackingStatusDTO(rcmTrackingStatus.ID, rcmTrackingStatus.Name, rcmTrackingStatus.RSKey, rcmTrackingStatus.Code);

            return cachedItem;
        }
    }
}
