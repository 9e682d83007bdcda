/*
 * Keeps device rows in memory as DTOs keyed by numeric ID, each flattening the device with its
 * model and location. GetInstance creates the one instance, and its base constructor loads every
 * device through _Load. Cache misses in the base GetItemByID go to _FetchItemByID, and Reload
 * re-reads all rows to refresh entries.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

using System;
using System.Linq;
using System.Data.Objects;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class DeviceDataCache : DataCache
    {
        protected static DeviceDataCache _DataCacheInstance;

        protected DeviceDataCache(int size) : base(size) { }

        /// <summary>
        /// The first call builds and fills the cache, so it pays for a full table read; initialSize
        /// is ignored after that.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null) _DataCacheInstance = new DeviceDataCache(initialSize);
            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // First throws InvalidOperationException when no device has this ID;
                // OverwriteChanges makes tracked entities take current database values.
                DeviceDO cachedItem = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where<DeviceDO>(c => (c.ID == id)).First<DeviceDO>();

                CachedItemDTO dto = CreateCachedItemDTO(cachedItem);

                // Keeps any DTO already cached under this ID rather than replacing it.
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
                foreach (DeviceDO cachedItem in da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges))
                {
                    CachedItemDTO dto = CreateCachedItemDTO(cachedItem);
                    // Skips rows whose DTO ID is null or fails TryParse; an ID of "305" is stored
                    // under key 305.
                    if (dto.ID != null)
                    {
                        long l = 0;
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

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            DeviceDO pDO = baseDO as DeviceDO;
            // The device ID is turned into a string here; DeviceModel and Location are read
            // without null checks, so every device must have both or this throws
            // NullReferenceException.
            CachedItemDTO cacheDTO =
                                     new CachedDeviceDTO(pDO.ID.ToString(),pDO.Name,
                                                         pDO.SerialID, pDO.DeviceModel.Name,
                                                         pDO.DeviceModel.Description, pDO.WorkStatus,
                                                         pDO.DeviceModel.ID, pDO.Location.ID,
                                                         pDO.ComputerName);
            return cacheDTO;
        }

        /// <summary>
        /// Overwrites existing keys with fresh DTOs, so changes such as a new WorkStatus or
        /// ComputerName appear after this call; removed devices stay cached.
        /// </summary>
        public override void Reload()
        {
            using (DataAccessor da = new DataAccessor())
            {
                foreach (DeviceDO cachedItem in da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges))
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
    }
}
