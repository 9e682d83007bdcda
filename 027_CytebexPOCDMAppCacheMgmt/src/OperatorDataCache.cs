/*
 * Keeps one process-wide cache of operator records, read through DataAccessor and stored as
 * CachedOperatorDTO entries in the inherited _CacheDic under their numeric ID. Every path turns
 * records into DTOs through CreateCachedItemDTO, and the DTO's ID string must parse as a long to
 * be stored. _Load only adds IDs not yet cached, Reload also overwrites cached ones, and
 * _FetchItemByID loads one operator and adds it when absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class OperatorDataCache : DataCache
    {
        protected  static OperatorDataCache _DataCacheInstance ;
        // set by the certification loaders (048) once they have changed operators' certifications
        public static bool DirtyFlag { get; set; }
        protected OperatorDataCache(int size) : base(size) { }
        
        /// <summary>
        /// Only the first call builds the instance, so initialSize matters only then:
        /// GetInstance(500) after GetInstance() still returns the instance built with 1000. The
        /// return type is DataCache, so callers cast to reach GetCachedOperatorDTOList.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000) 
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new OperatorDataCache(initialSize);
            }
            return _DataCacheInstance;
        }

        /// <summary>
        /// Get all the cached Operator DTO into a list
        /// </summary>
        /// <returns></returns>
        public List<CachedOperatorDTO> GetCachedOperatorDTOList()
        {
            List<CachedOperatorDTO> relevantOperators = new List<CachedOperatorDTO>();

            // A null dictionary yields null, while an empty one yields an empty list; the list is
            // new, so adding to or removing from it leaves the cache unchanged.
            if (_CacheDic == null)
                return null;
            foreach (var value in _CacheDic.Values)
            {
                relevantOperators.Add((CachedOperatorDTO)value);
            }
            return relevantOperators;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            var accessor = new DataAccessor();
            // First throws InvalidOperationException when no operator has this ID, so a missing ID
            // ends in an exception, not null.
            OperatorDO aItem = (from c in accessor.LoadQuery<OperatorDO>() where c.ID == id select c).First();
            CachedItemDTO aItemCachedItemDTO = CreateCachedItemDTO(aItem);

            // Unlike _Load, the ID goes through long.Parse, which throws on a non-numeric ID
            // instead of skipping it; an entry already cached is kept, and the fresh DTO is still
            // returned.
            if (!this._CacheDic.ContainsKey(long.Parse(aItemCachedItemDTO.ID)))
                this._CacheDic.TryAdd(long.Parse(aItemCachedItemDTO.ID), aItemCachedItemDTO);

            accessor.Dispose();

            return aItemCachedItemDTO;
        }

        protected override void _Load()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<OperatorDO>();

            foreach (var item in items)
            {
                CachedItemDTO aItemCachedItemDTO = CreateCachedItemDTO(item);
                if (aItemCachedItemDTO.ID != null)
                {
                    long itemID;
                    bool success = Int64.TryParse(aItemCachedItemDTO.ID.ToString(), out itemID);
                    if (success)
                    {
                        if (!this._CacheDic.ContainsKey(itemID))
                        {
                            this._CacheDic.TryAdd(itemID, aItemCachedItemDTO);
                        }
                    }
                }
            }            

            accessor.Dispose();
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            // Expects an OperatorDO; for any other type the as cast gives null and the property
            // reads throw NullReferenceException.
            OperatorDO anOperatorDO = baseDO as OperatorDO;
            CachedItemDTO itemCachedItemDTO = new CachedOperatorDTO(anOperatorDO.ID, anOperatorDO.FirstName, anOperatorDO.LastName, anOperatorDO.Code, anOperatorDO.HomelocationPKID);
            return itemCachedItemDTO;
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<OperatorDO>();

            foreach (var item in items)
            {
                CachedItemDTO aItemCachedItemDTO = CreateCachedItemDTO(item);
                if (aItemCachedItemDTO.ID != null)
                {
                    long itemID;
                    bool success = Int64.TryParse(aItemCachedItemDTO.ID.ToString(), out itemID);
                    if (success)
                    {
                        // Reload upserts: a cached ID 42 is replaced by the fresh DTO where _Load
                        // would keep the old one, but operators no longer returned by the query
                        // are not removed.
                        if (!this._CacheDic.ContainsKey(itemID))
                        {
                            this._CacheDic.TryAdd(itemID, aItemCachedItemDTO);
                        }
                        else
                        {
                            this._CacheDic[itemID] = aItemCachedItemDTO;
                        }
                    }
                }
            }

            accessor.Dispose();

        }
    }
}
