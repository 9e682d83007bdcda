/*
 * Caches QCC lookup records by string key only, in the inherited _CacheDicByKey, behind a lazily
 * created single instance. _Load clears that dictionary and rebuilds it from DataAccessor, Reload
 * only adds keys it lacks, and GetItemByKey reads from it; lookups by ID return nothing here.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class QCCLookupDataCache : DataCache
    {
        protected static QCCLookupDataCache _DataCacheInstance;
        protected QCCLookupDataCache(int size): base(size) { }

        public static DataCache GetInstance(int initialSize = 1000) 
        {
            if (_DataCacheInstance == null)
            {
                _DataCacheInstance = new QCCLookupDataCache(initialSize);
            }
            return _DataCacheInstance;
        }

        public override CachedItemDTO GetItemByKey(string key)
        {
            // A missing key yields null rather than an exception.
            if (_CacheDicByKey.Keys.Contains(key))
            {
                CachedItemDTO itemCachedItemDTO = this._CacheDicByKey[key];
                return itemCachedItemDTO;

            }
            return null;
        }

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            // Always null: entries live only in the key dictionary, so lookups must go through
            // GetItemByKey.
            return null;
        }

        protected override void _Load()
        {
            // Clearing first drops keys no longer in the store; when two records share a key, the
            // first one loaded is kept.
            _CacheDicByKey.Clear();

            DataAccessor accessor = new DataAccessor();
            var qccs = accessor.LoadQuery<QCCLookupDO>();
            foreach (var qcc in qccs)
            {
                var QCCLookupCacheItemDTO = CreateCachedItemDTO(qcc);
                if (!this._CacheDicByKey.ContainsKey(QCCLookupCacheItemDTO.Key))
                {
                    this._CacheDicByKey.TryAdd(QCCLookupCacheItemDTO.Key, QCCLookupCacheItemDTO);
                }                
            }
            accessor.Dispose();
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            QCCLookupDO aQCCLookupDO = baseDO as QCCLookupDO;
            // Reads DeviceModel.ID, so every QCCLookupDO needs its DeviceModel set; for any other
            // type the as cast leaves null and this line throws.
            CachedItemDTO itemCachedItemDTO = new CachedQCCLookupDTO(aQCCLookupDO.DeviceModel.ID, aQCCLookupDO.QCCCode, aQCCLookupDO.Type, aQCCLookupDO.Cause);  
            return itemCachedItemDTO;
        }

        public override void Reload()
        {
            DataAccessor accessor = new DataAccessor();
            var qccs = accessor.LoadQuery<QCCLookupDO>();
            foreach (var qcc in qccs)
            {
                // The key comes from the record's GetKey here, not from the DTO's Key as in _Load;
                // keys already present keep their cached DTO, so changed records are not
                // refreshed.
                string aKey = qcc.GetKey();
                CachedItemDTO itemCachedItemDTO = CreateCachedItemDTO(qcc);

                if (!_CacheDicByKey.ContainsKey(aKey))
                {
                    _CacheDicByKey.TryAdd(aKey, itemCachedItemDTO);
                }
            }
            accessor.Dispose();

            return;
        }
    }
}
