/*
 * Keeps a single shared cache of table partitions, each reduced to an ID, schema name and test
 * start and end times, keyed by ID as a long, and answers when the newest partition's test ended.
 * Reload simply runs _Load, which queries only partitions with both test times set and writes each
 * one over any existing entry. _FetchItemByID loads one partition by ID without that filter and
 * adds it only if absent.
 */
using System;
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
	public class PartitionDataCache : DataCache
	{
		protected static PartitionDataCache _DataCacheInstance;

		protected PartitionDataCache(int size) : base(size)
		{
		}

		/// <summary>
		/// Unlike the sibling caches, this returns the concrete type, so
		/// GetLastPartitionTestEndTime is reachable without a cast.
		/// </summary>
		public static PartitionDataCache GetInstance(int initialSize = 1000)
		{
			if (_DataCacheInstance == null)
			{
				_DataCacheInstance = new PartitionDataCache(initialSize);
			}

			return _DataCacheInstance;
		}

		public Nullable<DateTime> GetLastPartitionTestEndTime()
		{
			// Reload here adds partitions not yet cached and refreshes the end time of cached ones
			// that have both test times set.
			Reload();
            // The newest partition is the one with the highest ID, not the latest DtEnd; with keys
            // 3, 7 and 12 it picks 12 even if 7 ended later. An empty cache gives null.
            CachedPartitionDTO lastPartition = (CachedPartitionDTO)_CacheDic.OrderByDescending(c => c.Key).Select(c => c.Value).FirstOrDefault();
            if (lastPartition == null)
                return null;
            return lastPartition.DtEnd;
		}

        protected override CachedItemDTO _FetchItemByID(long id)
        {
            DataAccessor accessor = new DataAccessor();

            var obj = accessor.LoadQuery<TablePartitionDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).First();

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


            var items = accessor.LoadQuery<TablePartitionDO>(MergeOption.OverwriteChanges).Where(t => t.TestTimeStart != null && t.TestTimeEnd != null);
            foreach (var item in items)
            {
                CachedItemDTO cachedItem = this.CreateCachedItemDTO(item);
                long result;
                if (cachedItem.ID != null && long.TryParse(cachedItem.ID.ToString(), out result))
                {
                    _CacheDic[result] = cachedItem;
               }
                   
            }

            accessor.Dispose();
        }

        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            TablePartitionDO partition = baseDO as TablePartitionDO;
            // A missing test time becomes DateTime.MinValue; only partitions fetched by ID can
            // carry it, since _Load filters them out.
            CachedPartitionDTO partitionDTO = new CachedPartitionDTO(partition.ID, partition.SchemaName, partition.TestTimeStart.HasValue? partition.TestTimeStart.GetValueOrDefault():DateTime.MinValue , partition.TestTimeEnd.HasValue ? partition.TestTimeEnd.GetValueOrDefault() : DateTime.MinValue);

            return partitionDTO;
        }

        public override void Reload()
        {
            _Load();
        }
       
    }
}
