/*
 * Caches QC file definitions as CachedQCFileDefDTO entries in the inherited _CacheDic, keyed by
 * numeric ID, behind a lazily created single instance. Data comes from DataAccessor through
 * CreateCachedItemDTO: _Load adds only new IDs, the parameterless Reload adds new IDs and
 * overwrites existing ones, and _FetchItemByID caches one definition on demand.
 * Reload(CachedItemDTO) instead upserts a DTO the caller has already built, without reading the
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class QCFileDefDataCache : DataCache
    {
        protected static QCFileDefDataCache _DataCacheInstance;
        protected QCFileDefDataCache(int size) : base(size) { }
        
        /// <summary>
        /// initialSize is used only when the first call creates the instance.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000) 
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new QCFileDefDataCache(initialSize);
            }
            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            var accessor = new DataAccessor();
            // First throws if no definition has this ID, and long.Parse below throws if the DTO's
            // ID is not numeric.
            QCFileDefDO lc = (from c in accessor.LoadQuery<QCFileDefDO>() where c.ID == id select c).First();
            CachedItemDTO lcItem = CreateCachedItemDTO(lc);

            if (!this._CacheDic.ContainsKey(long.Parse(lcItem.ID)))
                this._CacheDic.TryAdd(long.Parse(lcItem.ID), lcItem);

            accessor.Dispose();

            return lcItem;
        }

        protected override void _Load()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<QCFileDefDO>();

            foreach (var item in items)
            {
                CachedItemDTO itemCachedItemDTO = CreateCachedItemDTO(item);

                if (itemCachedItemDTO.ID != null)
                {
                    long itemID;
                    // Null or non-numeric IDs are skipped, and an ID already cached keeps its
                    // existing entry.
                    bool success = Int64.TryParse(itemCachedItemDTO.ID.ToString(), out itemID);
                    if (success)
                    {
                        if (!this._CacheDic.ContainsKey(itemID))
                        {
                            this._CacheDic.TryAdd(itemID, itemCachedItemDTO);
                        }
                    }
                }
            }            

            accessor.Dispose();
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<QCFileDefDO>();

            foreach (var item in items)
            {
                CachedItemDTO itemCachedItemDTO = CreateCachedItemDTO(item);

                if (itemCachedItemDTO.ID != null)
                {
                    long itemID;
                    bool success = Int64.TryParse(itemCachedItemDTO.ID.ToString(), out itemID);
                    if (success)
                    {
                        if (!this._CacheDic.ContainsKey(itemID))
                        {
                            this._CacheDic.TryAdd(itemID, itemCachedItemDTO);
                        }
                        else
                        {
                            // Replacing by index updates entries that _Load would leave unchanged;
                            // definitions absent from the query stay cached.
                            this._CacheDic[itemID] = itemCachedItemDTO;
                        }
                    }
                }
            }

            accessor.Dispose();

        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            QCFileDefDO aDO = baseDO as QCFileDefDO;
            string aDesc = "";
            // Without a QCLevelRef, both the description and the code fall back to empty strings,
            // not null.
            if (aDO.QCLevelRef != null)
            {
                aDesc = aDO.QCLevelRef.Description;
            }
            string aCode = "";
            if (aDO.QCLevelRef != null)
            {
                aCode = aDO.QCLevelRef.Code;
            }

            DateTime? aExpirationDate = null;

            // A missing expiration date stays null; otherwise its Value.DateTime is passed on.
            if (aDO.ExpirationDate != null)
            {
                aExpirationDate = aDO.ExpirationDate.Value.DateTime;
            }
            CachedItemDTO itemCachedItemDTO = new CachedQCFileDefDTO(aDO.ID, aDO.Name, aDO.LotNum, aExpirationDate, aDesc, aCode, aDO.ControlSource);
            return itemCachedItemDTO;
        }

        public override void Reload(CachedItemDTO cachedDTO)
        {
            // Int64.Parse throws on a null or non-numeric ID; for ID "15" the DTO replaces any
            // entry at 15, or is added if none exists.
            long anID = Int64.Parse(cachedDTO.ID);
            if (!this._CacheDic.ContainsKey(anID))
            {
                this._CacheDic.TryAdd(anID, cachedDTO);
            }
            else
            {
                this._CacheDic[anID] = cachedDTO;
            }
        }
    }
}
