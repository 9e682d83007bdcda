/*
 * Turns the reagent part of a test record input into stored cartridge data. Save resolves the
 * cartridge type through the application cache by TorrelixProductID, creating and saving a new
 * type when the cache has none. SaveAccuChekReagent looks the type up by name in the database
 * instead. Both then call _Save, which builds a source record from the input and gives it, with an
 * empty target record, to a reagent processor. If the processor supplies a cartridge lot key,
 * _Save updates that lot, saves it and refreshes the lot cache.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Data;
using System.Data.Objects;
using Newtonsoft.Json;


namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Acts as its own processor: Save passes an instance of this class to _Save as the
    /// IReagentProcess.
    /// </summary>
    public class ReagentPersister : iSTATReagentProcessor
    {
        /// <summary>
        /// Matches the cartridge type by ReagentDTO.TypeName and uses an AccuChekReagentProcessor
        /// instead of this class.
        /// </summary>
        public static TestRecordDO SaveAccuChekReagent(BaseTestRecordInputDTO baseInputDTO, DataAccessor da)
        {
            CartridgeTypeDO cartType = da.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Name == baseInputDTO.ReagentDTO.TypeName).FirstOrDefault();
            // Stays 0 when no type has that name, and 0 is then passed on as the target's
            // CartridgeTypePKID.
            long cartTypePKID = 0;
            if (cartType != null)
            {
                cartTypePKID = cartType.ID;
            }

            AccuChekReagentProcessor r = new AccuChekReagentProcessor();

            // No cached type is passed, so the cartridge type code comes from TorrelixProductID.
            return _Save(baseInputDTO, r, null, cartTypePKID, da);
        }

        public static TestRecordDO Save(BaseTestRecordInputDTO baseInputDTO, DataAccessor da)
        {
            // A missing product code returns null before any cache or database access, so callers
            // must handle a null record.
            if (String.IsNullOrEmpty(baseInputDTO.ReagentDTO.TorrelixProductID))
            {
                return null;
            }

            CachedCartridgeTypeDTO cachedCartType = null;

            //get cartridge type info first
            cachedCartType = GetCartridgeType(baseInputDTO.ReagentDTO, baseInputDTO.DeviceDTO.DeviceModelPKID, da);

            // The cached type's ID becomes the key stored on the target record in _Save.
            long cartTypePKID = Convert.ToInt64(cachedCartType.ID);

            IReagentProcess r = new ReagentPersister();

            return _Save(baseInputDTO, r, cachedCartType, cartTypePKID, da);
        }

        /// <summary>
        /// Builds reagentRec from the input and toRec holding only the type key, then calls
        /// Process(toRec, reagentRec). The lot update runs only when toRec ends up with a lot key
        /// and that lot exists. toRec is returned in every case, even when no lot was updated.
        /// </summary>
        private static TestRecordDO _Save(BaseTestRecordInputDTO baseInputDTO, IReagentProcess reagentProcess, CachedCartridgeTypeDTO cachedCartType, long cartTypePKID, DataAccessor da)
        {
            TestRecordDO reagentRec = new TestRecordDO();
            reagentRec.CartridgeType = new CartridgeTypeDO();
            reagentRec.CartridgeLot = new CartridgeLotDO();
            // Save already returns for an empty TorrelixProductID, so along that path this branch is
            // only reached when the processor is an AccuChek one, which passes no cached type.
            if (cachedCartType != null && String.IsNullOrEmpty(baseInputDTO.ReagentDTO.TorrelixProductID))
            {
                reagentRec.CartridgeType.Code = cachedCartType.PanelCode;
            }
            else
            {
                reagentRec.CartridgeType.Code = baseInputDTO.ReagentDTO.TorrelixProductID;
            }
            reagentRec.CartridgeLot.LotNum = baseInputDTO.ReagentDTO.LotNum;
            // A failed result keeps the QCC code as the record's comment; every other status
            // leaves Comment unset.
            if (baseInputDTO.ResultStatus == ResultStatus.Failed)
            {
                reagentRec.Failed = true;
                reagentRec.Comment = baseInputDTO.QCCCode;
            }
            else
            {
                reagentRec.Failed = false;
            }

            // This method never sets CartridgeLotPKID on toRec, so the lot update below depends on
            // Process setting it.
            TestRecordDO toRec = new TestRecordDO();
            toRec.CartridgeTypePKID = cartTypePKID;

            reagentProcess.Process(toRec, reagentRec);

            //save expiry date here
            if (toRec.CartridgeLotPKID != null)
            {
                // OverwriteChanges reloads the stored values, so the edits below start from the
                // lot as it is in the database.
                Cytebex.POC.Framework.CartridgeLotDO cartLot = da.LoadQuery<Cytebex.POC.Framework.CartridgeLotDO>(MergeOption.OverwriteChanges).Where(c => c.ID == toRec.CartridgeLotPKID).FirstOrDefault();
                if (cartLot != null)
                {
                    // Expiry dates are only overwritten when the input carries them, but
                    // ManufactureID and ProductID are always replaced, even by null.
                    if (baseInputDTO.ReagentDTO.ExpiryDate.HasValue) cartLot.ExpirationDate = baseInputDTO.ReagentDTO.ExpiryDate;
                    if (baseInputDTO.ReagentDTO.TorrelixCustExpiryDate.HasValue) cartLot.UDExpirationDate = baseInputDTO.ReagentDTO.TorrelixCustExpiryDate;
                    //save Torrelix information
                    cartLot.ManufactureID = baseInputDTO.ReagentDTO.TorrelixManufactureID;
                    cartLot.ProductID = baseInputDTO.ReagentDTO.TorrelixProductID;

                    //update RCM Status
                    if (cartLot.RCMStatus ==  "Undefined")
                    {
                        // A lot whose RCMStatus is still "Undefined" is enabled, has its last QC
                        // pass cleared, and gets the "Received" tracking status if that row
                        // exists.
                        cartLot.LastQCPassDate = null;
                        cartLot.RCMStatus = RCMStatus.Enabled.ToString();
                        var status = da.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).Where(c => c.RSKey == "Received").FirstOrDefault();
                        if (status != null)
                        {
                            cartLot.RCMTrackingStatus = status;
                        }
                    }

                    // Writes the resolved keys back into the caller's ReagentDTO, but only when a
                    // matching lot was found.
                    baseInputDTO.ReagentDTO.CartridgeTypePKID = toRec.CartridgeTypePKID;
	                baseInputDTO.ReagentDTO.CartridgeLotPKID = toRec.CartridgeLotPKID;

                    cartLot.SetState(DOState.Modified);
                    da.SaveChanges(cartLot);
                    // Refreshes the cached lots so they reflect the values just saved.
                    AppCacheMgr.GetInstance().RefreshCartridgeLotCache();
                }
            }

            return toRec;
        }

        /// <summary>
        /// Find cartridge type by its panel code. If missing, create a new cartridge type record to use and return it.
        /// </summary>
        /// <param name="reagentDTO"></param>
        /// <param name="deviceModelPKID"></param>
        /// <param name="da"></param>
        /// <returns>a cached cartridge type dto</returns>
        private static CachedCartridgeTypeDTO GetCartridgeType(ReagentInputDTO reagentDTO, Int64 deviceModelPKID, DataAccessor da)
        {
            // The panel code lookup is matched against TorrelixProductID, which is also stored as the
            // new type's Code.
            CachedCartridgeTypeDTO cachedcartridgetypedto = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(reagentDTO.TorrelixProductID);

            // A cache miss creates a new active type whose Code is the product ID and whose name
            // is the reagent type name.
            if (cachedcartridgetypedto == null)
            {
                // Create a new Cartridge Type DO
                CartridgeTypeDO cartTypeDO = new CartridgeTypeDO();
                cartTypeDO.Name = reagentDTO.TypeName;
                cartTypeDO.Code = reagentDTO.TorrelixProductID;
                cartTypeDO.InitialQCTimeWindow = 0;
                cartTypeDO.CreateTime = DateTime.Now;
                cartTypeDO.Active = true;

                // The device model link is set only if a model with the given key exists;
                // otherwise the new type has none.
                DeviceModelDO devicemodeldo = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(
                    c => c.ID == deviceModelPKID).FirstOrDefault<DeviceModelDO>();
                if (devicemodeldo != null) cartTypeDO.DeviceModel = devicemodeldo;

                cartTypeDO.LocalizeName = false;

                cartTypeDO.SetState(DOState.Created);

                da.SaveChanges(cartTypeDO);

                // The cache is refreshed and queried again, so the returned DTO comes from the
                // cache rather than from cartTypeDO.
                AppCacheMgr.GetInstance().RefreshCartridgeTypeCache();

                cachedcartridgetypedto = AppCacheMgr.GetInstance().GetCachedCartridgeTypeByPanelCode(reagentDTO.TorrelixProductID);
            }

            return cachedcartridgetypedto;
        }

        /// <summary>
        /// Returns false for every pair of records.
        /// </summary>
        public override bool ExcludeCartridgeMapping(TestRecordDO toRec, TestRecordDO fromRec)
        {
            return false;
        }
    }
}
