/*
 * Keeps an in-memory copy of cartridge lot rows as DTOs keyed by numeric ID. GetInstance builds
 * the one instance, and its base constructor runs _Load to read every lot. Later misses in the
 * base GetItemByID go to _FetchItemByID. Every database path turns rows into DTOs through
 * CreateCachedItemDTO. _Load keeps entries already present, while Reload overwrites them with
 * current database values.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.AppCacheMgmt
{
    public class CartridgeLotDataCache : DataCache
    {
        protected static CartridgeLotDataCache _DataCacheInstance;

        protected CartridgeLotDataCache(int size) : base(size) { }

        /// <summary>
        /// The first call creates the instance and so reads all lots from the database; later calls
        /// return that instance and ignore initialSize.
        /// </summary>
        public static DataCache GetInstance(int initialSize = 1000)
        {
            if (_DataCacheInstance == null) _DataCacheInstance = new CartridgeLotDataCache(initialSize);
            return _DataCacheInstance;
        }

        /// <summary>
        /// Copies the cached values into a new list in no set order; each value is cast to
        /// CachedCartridgeLotDTO, so a DTO of another type would throw InvalidCastException.
        /// </summary>
        public List<CachedCartridgeLotDTO> GetCachedCartridgeLotDTOList()
        {
            List<CachedCartridgeLotDTO> list = new List<CachedCartridgeLotDTO>();

            if (_CacheDic == null)
            {
                return null;
            }

            foreach( CachedItemDTO dto  in _CacheDic.Values)
            {
               list.Add( (CachedCartridgeLotDTO)dto);
            }

            return list;
        }


        /// <summary>
        /// First throws InvalidOperationException when no row has this ID, so a missing lot
        /// surfaces as an exception rather than null.
        /// </summary>
        protected override CachedItemDTO _FetchItemByID(long id)
        {
            using (DataAccessor da = new DataAccessor())
            {
                CartridgeLotDO cachedItem = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).Where<CartridgeLotDO>(c => (c.ID == id)).First<CartridgeLotDO>();

                CachedItemDTO d = CreateCachedItemDTO(cachedItem);

                if(!this._CacheDic.ContainsKey(long.Parse(d.ID)))
                {
                   this._CacheDic.TryAdd(long.Parse(d.ID),d);
                }

                return d;
            }
        }

        protected override void _Load()
        {
            using (DataAccessor da = new DataAccessor())
            {
                foreach (CartridgeLotDO cachedItem in da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges))
                {
                    CachedItemDTO dto = CreateCachedItemDTO(cachedItem);
                    // Rows whose DTO ID is null or not numeric are skipped without error; an ID of
                    // "17" is stored under key 17.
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

        /// <summary>
        /// Needs a CartridgeLotDO: any other type makes the as-cast yield null and the first member
        /// access throw. A lot without a cartridge type gets name "" and type ID 0, and missing
        /// expiration dates stay null.
        /// </summary>
        protected override CachedItemDTO CreateCachedItemDTO(BaseDO baseDO)
        {
            CartridgeLotDO pDO = baseDO as CartridgeLotDO;
            DateTime? expDT = null;

            DateTime? udExpDT = null;

            if (pDO.ExpirationDate != null)
            {
                expDT = pDO.ExpirationDate.Value.DateTime;
            }

            if (pDO.UDExpirationDate != null)
            {
                udExpDT = pDO.UDExpirationDate.Value.DateTime;
            }

            CachedItemDTO cacheDTO =
                                     new CachedCartridgeLotDTO(pDO.ID,
                                                            pDO.CartridgeType == null ? "" : pDO.CartridgeType.Name,
                                                            pDO.LotNum,
                                                            expDT, pDO.CartridgeType == null ? 0 : pDO.CartridgeType.ID, udExpDT, pDO.ManufactureID, pDO.ProductID);
            return cacheDTO;
        }

        /// <summary>
        /// Adds new lots and replaces existing ones; lots deleted from the database stay cached, as
        /// nothing is removed.
        /// </summary>
        public override void Reload()
        {
            using (DataAccessor da = new DataAccessor())
            {
                foreach (CartridgeLotDO cachedItem in da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges))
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
