/*
 * Builds cartridge type DTOs for inventory views from either cartridge type data objects or
 * precomputed lot rows. For a type object, the warning threshold comes from the inventory admin
 * record whose material type matches the type name, and the counts are summed over the type's
 * active lots. The list converters reuse the single-type converters, passing one shared data
 * accessor through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.InventoryManagement
{
    public class CartridgeTypeConverters
    {
        public static CartridgeTypeDTO DOtoDTO(CartridgeTypeDO typedo, DataAccessor da)
        {
            if (typedo == null)
                return null;

            CartridgeTypeDTO dto = new CartridgeTypeDTO();
            dto.id = typedo.ID.ToString();
            dto.CartridgeType = typedo.Name;
            // OverwriteChanges refreshes the admin record from the store, so the threshold
            // reflects current saved values rather than a cached copy.
            InventoryAdminDO inventoryAdminDO = da.LoadQuery<InventoryAdminDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.MaterialType == typedo.Name).FirstOrDefault();
            if (inventoryAdminDO != null)
            {
                dto.OverallQuantityThreshold = inventoryAdminDO.WarningLevel.ToString();

            }
            else
            {
                // An empty threshold string means no admin record matches this type name.
                dto.OverallQuantityThreshold = string.Empty;
            }

            int purchaseQty = 0;
            int? remainingQty = 0;
            int scannedQty = 0;

            // Only active lots contribute to any of the three totals.
            List<CartridgeLotDO> lstLotDos = typedo.CartridgeLots.Where(c => c.Active == true).ToList<CartridgeLotDO>();          
            for (int i = 0; i < lstLotDos.Count; i++)
            {
                scannedQty = scannedQty + Convert.ToInt32(lstLotDos[i].ScannedTestCount);
                purchaseQty = purchaseQty + Convert.ToInt32(lstLotDos[i].PurchaseVolume);
                // Each lot's remaining count is purchase minus unscanned minus scanned. For
                // example, 100 purchased, 20 unscanned and 90 scanned gives -10, which is added as
                // 0 below.
                int lotRemaining = Convert.ToInt32(lstLotDos[i].PurchaseVolume) - Convert.ToInt32(lstLotDos[i].UnscannedTestCount) - Convert.ToInt32(lstLotDos[i].ScannedTestCount);

                // Together with the else branch, a lot adds to the remaining total when it has no
                // expiration date, whatever its Enabled flag, or when its expiration is still in
                // the future.
                if (lstLotDos[i].Enabled == true &&  lstLotDos[i].ExpirationDate == null)
                {
                    remainingQty = remainingQty + (lotRemaining < 0 ? 0: lotRemaining);
                }  
                else
                {
                    if (lstLotDos[i].ExpirationDate != null)
                    {
                        // The expiration's clock time is taken without its offset and compared to
                        // local now. A lot that expires at exactly now is excluded. Expired lots
                        // still count toward the purchase and scanned totals.
                        DateTimeOffset offset = (DateTimeOffset)lstLotDos[i].ExpirationDate;
                        var dt = offset.DateTime;
                        DateTime currentDt = DateTime.Now;
                        int result = DateTime.Compare(dt, currentDt);
                        if (result > 0)
                        {
                            remainingQty = remainingQty + (lotRemaining < 0 ? 0 : lotRemaining);
                        }    
                    }
                    else
                    {
                        remainingQty = remainingQty + (lotRemaining < 0 ? 0 : lotRemaining);
                    }
                }
            }

            dto.PurchaseVolume = purchaseQty.ToString();
            dto.Scanned = scannedQty;
            dto.Quantity = remainingQty.ToString();

            return dto;
        }

        /// <summary>
        /// Opens and disposes its own data accessor and fills only the key, name and threshold,
        /// with no quantity totals.
        /// </summary>
        public static CartridgeEditTypeDTO DOtoDTO(CartridgeTypeDO typedo)
        {
            if (typedo == null)
                return null;

            CartridgeEditTypeDTO dto = new CartridgeEditTypeDTO();
            using (DataAccessor da = new DataAccessor())
            {
                dto.CartridgeTypePKID = typedo.ID;
                dto.CartridgeType = typedo.Name;
                InventoryAdminDO inventoryAdminDO = da.LoadQuery<InventoryAdminDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.MaterialType == typedo.Name).FirstOrDefault();
                if (inventoryAdminDO != null)
                {
                    dto.OverallQuantityThreshold = inventoryAdminDO.WarningLevel.ToString();

                }
                else
                {
                    dto.OverallQuantityThreshold = string.Empty;
                }
            }

            return dto;
        }

        public static List<CartridgeTypeDTO> DOstoDTOs(List<CartridgeLotDDO> ddolist)
        {
            if (ddolist == null) return null;

            // Rows are grouped by type key. The name, localized name and threshold come from each
            // group's first row, and the counts are summed. LINQ sums over nullable ints skip
            // nulls and never return null, so Value is always safe here.
            return ddolist
                .GroupBy(l => l.CartridgeTypePKID)
                .Select(cl => new CartridgeTypeDTO()
                {
                    id = cl.First().CartridgeTypePKID.ToString(),
                    CartridgeTypePKID = cl.First().CartridgeTypePKID,
                    CartridgeType = cl.First().CartridgeTypeName,
                    LocalizeName = cl.First().LocalizeName,
                    OverallQuantityThreshold = cl.First().WarningLevel.ToString(),
                    Scanned = cl.Sum(c => c.ScannedTestCount).Value,
                    UnScanned = cl.Sum(c => c.UnscannedTestCount).Value,
                    PurchaseVolume = cl.Sum(c => c.PurchaseVolume).ToString(),
                    Quantity = cl.Sum(c => c.RemainingQuantity).ToString()
                }).Distinct().ToList();
        }

        /// <summary>
        /// A null input yields an empty list, unlike the lot-row overload, which returns null. Each
        /// item reuses the caller's accessor.
        /// </summary>
        public static List<CartridgeTypeDTO> DOsToDTOs(List<CartridgeTypeDO> dolist, DataAccessor da)
        {
            List<CartridgeTypeDTO> dtolist = new List<CartridgeTypeDTO>();
            if(dolist != null)
            {
                foreach (CartridgeTypeDO typedo in dolist)
                {

                    CartridgeTypeDTO dto = DOtoDTO(typedo, da);
                    dtolist.Add(dto);
                }
            }
            

            return dtolist;
        }
    }
}
