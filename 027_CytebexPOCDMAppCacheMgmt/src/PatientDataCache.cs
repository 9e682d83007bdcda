/*
 * Holds a lazily created single-instance cache of patient records, each stored in the inherited
 * _CacheDic as a CachedPatientDTO keyed by its numeric ID. Records flow from DataAccessor through
 * CreateCachedItemDTO; _Load only adds IDs not yet cached, Reload replaces cached ones too, and
 * _FetchItemByID loads one patient and caches it if absent. The class has no access modifier, so
 * it is internal to this assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    class PatientDataCache : DataCache
    {
        protected static PatientDataCache _DataCacheInstance;
        protected PatientDataCache(int size): base(size) { }


        /// <summary>
        /// initialSize only takes effect on the first call; later calls return the existing
        /// instance whatever they pass.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000) 
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new PatientDataCache(initialSize);
            }
            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            var accessor = new DataAccessor();
            // First throws when no patient matches the ID; the returned DTO is the fresh one even
            // if an older entry stays cached.
            PatientDO aItem = (from c in accessor.LoadQuery<PatientDO>() where c.ID == id select c).First();
            CachedItemDTO aItemCachedItemDTO = CreateCachedItemDTO(aItem);

            if (!this._CacheDic.ContainsKey(long.Parse(aItemCachedItemDTO.ID)))
                this._CacheDic.TryAdd(long.Parse(aItemCachedItemDTO.ID), aItemCachedItemDTO);
            
            accessor.Dispose();

            return aItemCachedItemDTO;
        }

        protected override void _Load()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<PatientDO>();

            foreach (var item in items)
            {
                CachedItemDTO itemCachedItemDTO = CreateCachedItemDTO(item);
                if (itemCachedItemDTO.ID != null)
                {
                    long itemID;
                    // IDs that are null or not numeric are skipped silently, so such patients
                    // never enter the cache; an ID already present keeps its current entry.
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

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            // Expects a PatientDO; another type makes the as cast return null and the property
            // reads throw.
            PatientDO aDO = baseDO as PatientDO;
            CachedItemDTO itemCachedItemDTO = new CachedPatientDTO(aDO.ID, aDO.FirstName, aDO.LastName, aDO.BirthDate);
            return itemCachedItemDTO;
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<PatientDO>();

            foreach (var item in items)
            {
                CachedItemDTO itemCachedItemDTO = CreateCachedItemDTO(item);
                if (itemCachedItemDTO.ID != null)
                {
                    long itemID;
                    bool success = Int64.TryParse(itemCachedItemDTO.ID.ToString(), out itemID);
                    if (success)
                    {
                        // For example, a cached ID 7 is overwritten with the newly loaded data,
                        // but a cached patient missing from the query stays in the cache.
                        if (!this._CacheDic.ContainsKey(itemID))
                        {
                            this._CacheDic.TryAdd(itemID, itemCachedItemDTO);
                        }
                        else
                        {
                            this._CacheDic[itemID] = itemCachedItemDTO;
                        }
                    }
                }
            }

            accessor.Dispose();

        }
    }
}
