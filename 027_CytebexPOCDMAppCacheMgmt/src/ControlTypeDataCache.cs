/*
 * Caches control type rows as DTOs carrying ID, name, RSKey and level, keyed by numeric ID.
 * Construction through GetInstance runs _Load over the whole table. The base GetItemByID then
 * reads from memory and calls _FetchItemByID for missing IDs, and Reload re-reads every row,
 * overwriting entries already cached.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class ControlTypeDataCache : DataCache
    {
        protected static ControlTypeDataCache _DataCacheInstance;

        /// <summary>
        /// Protected so instances come only from GetInstance or subclasses; the base constructor
        /// loads all rows before returning.
        /// </summary>
        protected ControlTypeDataCache(int size) : base(size) { }

        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null) _DataCacheInstance = new ControlTypeDataCache(initialSize);
            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // First throws InvalidOperationException when the ID has no row, so callers of
                // GetItemByID see an exception for unknown IDs.
                ControlTypeDO cachedItem = da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges).Where<ControlTypeDO>(c => (c.ID == id)).First<ControlTypeDO>();
                CachedItemDTO dto = CreateCachedItemDTO(cachedItem);

                if(!this._CacheDic.ContainsKey(long.Parse(dto.ID)))
                {
                    this._CacheDic.TryAdd(long.Parse(dto.ID),dto);
                }

                return dto;
            }
        }

        protected override void _Load()
        {
            using (DataAccessor da = new DataAccessor())
            {
               
                foreach (ControlTypeDO cachedItem in da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges))
                {
                    CachedItemDTO dto = CreateCachedItemDTO(cachedItem);

                    if (dto.ID != null)
                    {
                        long l = 0;
                        // TryParse drops rows whose ID isn't numeric instead of failing the whole
                        // load; "8" becomes key 8.
                        if (Int64.TryParse(dto.ID.ToString(), out l))
                        {
                            if (!this._CacheDic.ContainsKey(l))
                            {
                                this._CacheDic.TryAdd(l, dto);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows are upserted one by one, so readers may see a mix of old and new entries until the
        /// loop ends; deleted rows are never removed.
        /// </summary>
        public override void Reload()
        {
            using (DataAccessor da = new DataAccessor())
            {

                foreach (ControlTypeDO cachedItem in da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges))
                {
                    CachedItemDTO dto = CreateCachedItemDTO(cachedItem);

                    if (dto.ID != null)
                    {
                        long l = 0;
                        if (Int64.TryParse(dto.ID.ToString(), out l))
                        {
                            if (!this._CacheDic.ContainsKey(l))
                            {
                                this._CacheDic.TryAdd(l, dto);
                            }
                            else
                            {
                                this._CacheDic[l] = dto;
                            }
                        }
                    }
                }
            }
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            ControlTypeDO pDO = baseDO as ControlTypeDO;
            // Requires a ControlTypeDO; for another type the as-cast gives null and reading pDO.ID
            // throws NullReferenceException.
            CachedItemDTO cacheDTO = new CachedControlTypeDTO(pDO.ID, pDO.Name,pDO.RSKey,pDO.Level);
            return cacheDTO;
        }
    }
}
