/*
 * Converts cartridge lot status records and cartridge type identifiers into rows for a two-level
 * tree grid. Type rows are level-0 roots with no parent. Lot rows are level-1 leaves whose parent
 * is the type's PKID string, which links each lot under its type row.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.DeviceManagement;


namespace Cytebex.POC.DM.InventoryUIService
{
    public class CartridgeDDOConverter
    {

        #region Details
        /// <summary>
        /// Absent nullable dates are shown as "-". The tree row id joins the lot ID and the type
        /// PKID, so lot 7 under type 3 gives "7_3".
        /// </summary>
        public static CartridgeLotDisplayDTO DDOtoDisplayDTO(CartridgeLotStatusDDO cartridge)
        {
            return new CartridgeLotDisplayDTO()
          {
              LotNum = cartridge.LotNum,
              CartridgeType = cartridge.CatridgeName,
              ExpirationDate = cartridge.ExpirationDate == null ? "-" : cartridge.ExpirationDate.Value.DateTime.ToString(),
              RCMStatus = cartridge.Status,
              InitialQCPassDate = cartridge.InitialPassDate == null ? "-" : cartridge.InitialPassDate.Value.DateTime.ToString(),
              NextQCDueDate = cartridge.NextQCDueDate == null ? "-" : cartridge.NextQCDueDate.Value.DateTime.ToString(),
              id = cartridge.ID.ToString(),
              rcmtreerowid = cartridge.ID.ToString() + "_" + cartridge.CartridgeTypePKID.ToString(),
              level = 1,
              parent = cartridge.CartridgeTypePKID.ToString(),
              isLeaf = true,
              expanded = true

          };
        }

        /// <summary>
        /// The type row's id and tree row id both equal the PKID. Lot rows that name this PKID as
        /// their parent attach beneath it.
        /// </summary>
        public static CartridgeLotDisplayDTO TypeDisplayDTO(long PKID, string Name)
        {
            return new CartridgeLotDisplayDTO()
            {

                CartridgeType = Name,
                LotNum = "",
                ExpirationDate = "",
                RCMStatus = "",
                InitialQCPassDate = "",
                NextQCDueDate = "",
                id = PKID.ToString(),
                rcmtreerowid = PKID.ToString(),
                level = 0,
                parent = null,
                isLeaf = false,
                expanded = true

            };
        }



        #endregion
    }
}
