/*
 * Keeps a single shared cache of QC levels, each reduced to a CachedQCLevelDTO with ID, name,
 * description and code, keyed by ID as a long. _Load adds only keys not yet present, Reload also
 * replaces entries already cached, and _FetchItemByID loads one level on demand and adds it if
 * missing. Every path builds entries with CreateCachedItemDTO and opens and disposes its own
 * DataAccessor.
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
    public class QCLevelDataCache : DataCache
    {
        protected static QCLevelDataCache _DataCacheInstance;
        
        protected QCLevelDataCache(int size): base(size) 
        {
        }

        /// <summary>
        /// Only the first call creates the instance, sized by initialSize; later calls ignore the
        /// argument.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new QCLevelDataCache(initialSize);
            }

            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            DataAccessor accessor = new DataAccessor();

            // First throws when no QC level has this ID, so callers get an exception, not null.
            var obj = accessor.LoadQuery<QCLevelDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();

            CachedItemDTO item = CreateCachedItemDTO(obj);

            // If the key is already cached the old entry stays, though the caller receives the
            // newly built item.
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
            var items = accessor.LoadQuery<QCLevelDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                // A DTO whose ID is null or doesn't parse as a long is dropped.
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
            var items = accessor.LoadQuery<QCLevelDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                if (cachedItem.ID != null && long.TryParse(cachedItem.ID.ToString(), out result))
                {
                    // Replacing existing entries is what separates Reload from _Load; keys missing
                    // from the query result stay cached.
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
            QCLevelDO qcLevel = baseDO as QCLevelDO;
            CachedItemDTO cachedItem = new CachedQCLevelDTO(qcLevel.ID, qcLevel.Name, qcLevel.Description, qcLevel.Code);

            return cachedItem;
        }

    }
}
