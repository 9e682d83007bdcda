/*
 * Keeps a single shared cache of label UI records, each stored as its ID plus an SVG string made
 * by SvgMgr, keyed by the record ID as a long. _Load fills only keys not yet present, Reload also
 * overwrites entries already cached, and _FetchItemByID pulls one record on demand and adds it if
 * absent. All three build entries through CreateCachedItemDTO, and each opens its own DataAccessor
 * and disposes it after the query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Objects;
using System.Collections.Concurrent;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class LabelUIDataCache:DataCache
    {
        protected static LabelUIDataCache _DataCacheInstance;
        protected LabelUIDataCache(int size): base(size) {}

        /// <summary>
        /// The first call creates the instance with initialSize; later calls return that same
        /// instance and ignore the argument.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null)
                _DataCacheInstance = new LabelUIDataCache(initialSize);

            return _DataCacheInstance;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            DataAccessor accessor = new DataAccessor();

            // First throws if no row has this ID, so a missing ID ends in an exception rather than
            // a null result; OverwriteChanges makes the loaded values replace any the context
            // already tracks.
            var obj = accessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();

            CachedItemDTO item = CreateCachedItemDTO(obj);

            // The key is the DTO's ID parsed back to long; an entry already cached is kept, yet
            // the freshly built item is still returned.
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
            var items = accessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                // Items whose ID is null or not a valid long are skipped, not cached.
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
            LabelUIDO rawLabelUI = baseDO as LabelUIDO;
            string labelUISvg = SvgMgr.LabelUIDO2SVGLabel(rawLabelUI);
            CachedItemDTO cachedItem = new CachedLabelDTO(rawLabelUI.ID, labelUISvg);

            return cachedItem;
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var items = accessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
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
    }
}
