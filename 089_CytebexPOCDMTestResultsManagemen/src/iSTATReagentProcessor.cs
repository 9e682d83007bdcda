using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Links a test record to its cartridge type and reagent lot, creating the lot when a passing
    /// test names one not yet stored.
    /// </summary>
    public class iSTATReagentProcessor : IReagentProcess
    {
        public void Process(TestRecordDO toRec, TestRecordDO fromRec)
        {
            // Set before any early return, so even a record with no type or lot gets a serial,
            // e.g. "ABC" and "123" give "ABC-123"; with both empty it is just "-".
            toRec.CartridgeSerialsNum = string.Concat(fromRec.CartridgeType.Code,"-",fromRec.CartridgeLot.LotNum);
            if (string.IsNullOrEmpty(fromRec.CartridgeType.Code)) //No cartridge related test such as QCC Connection, NO Panel type or lot associated
            {
                toRec.CartridgeTypePKID = null;
                return;
            }

            // Reached only when a cartridge type code is present.
            if (string.IsNullOrEmpty(fromRec.CartridgeLot.LotNum)) //cartridge type OK, but lot missing
            {
                //if test failed on the device, it doesn't have to have cartridge lot scanned
                if (!fromRec.Failed ?? false)
                    return;
                
                toRec.CartridgeLotPKID = null;

                var qccCode = _GetQCCCodeNumber(fromRec.Comment);
                // Codes in this list also drop the cartridge type, not only the lot.
                if (_QCCCodesNoMap2Name.Contains(qccCode))
                    toRec.CartridgeTypePKID = null;

                return;
            }

            // Failed tests with a lot number may still be kept off the lot by their QCC code.
            if (fromRec.Failed ?? false)
            {
                var isExcluded = ExcludeCartridgeMapping(toRec, fromRec);
                if (isExcluded)
                {
                    toRec.CartridgeLotPKID = null;
                    return;
                }
            }
            
            var da = new DataAccessor();
            var q = da.LoadQuery<CartridgeLotDO>();
            CartridgeLotDO lot = q.FirstOrDefault(c => c.LotNum == fromRec.CartridgeLot.LotNum);
            if (lot != null)
            {
                // A null count is treated as zero, so the first scan stores 1.
                lot.ScannedTestCount = (lot.ScannedTestCount == null) ? 1 : lot.ScannedTestCount + 1;
                toRec.CartridgeLotPKID = lot.ID;
                lot.SetState(DOState.Modified, true);
                da.SaveChanges(lot);
            }
            else
            {
                //must be a device error or invalid or whatever, we don't want to associate it with a lot
                if (fromRec.Failed ?? false)
                {
                    da.Dispose();
                    return;
                }
                //no qc code. no lot. not a device error, we go on creating
                lot = _CreateNewReagentLot(fromRec, toRec.CartridgeTypePKID);
                
                var returnedStatusQuery = da.LoadQuery<RCMTrackingStatusDO>();
                var receivedRcmTrackingStatusDo = returnedStatusQuery.FirstOrDefault(c => c.RSKey == "Received");

                // When no "Received" status row exists, the lot is saved without a tracking
                // status.
                if (receivedRcmTrackingStatusDo != null)
                    lot.RCMTrackingStatus = receivedRcmTrackingStatusDo;

                lot.SetState(DOState.Created, true);
                da.SaveChanges(lot);
                // The ID is read after SaveChanges, so it is expected to be filled in by the save.
                toRec.CartridgeLotPKID = lot.ID;
            }

            da.Dispose();
        }

        /// <summary>
        /// Builds an unsaved lot from the device's lot data; the caller sets the state and saves
        /// it.
        /// </summary>
        private CartridgeLotDO _CreateNewReagentLot(TestRecordDO fromRec, long? cartTypePKID)
        {
            var currtime = DateTimeOffset.Now;
            var newLot = new CartridgeLotDO()
            {
                LotNum = fromRec.CartridgeLot.LotNum,
                ExpirationDate = fromRec.CartridgeLot.ExpirationDate,
                cartridgeTypePKID = cartTypePKID,
                RCMStatus = "Undefined",
                Active = true,
                Enabled = true,
                ReceivingTemperatureStrip = String.Empty,
                ManufactureLocation = fromRec.CartridgeLot.ManufactureLocation,
                ManufactureDate = fromRec.CartridgeLot.ManufactureDate,
                ScannedTestCount = 1,
                CreateTime = currtime
            };
            return newLot;
        }

        /// <summary>
        /// Unfortunately device REALLY doesn't know what reagent sensor is used so I have to hardcode the ones not listed in the Cytebex iStat by Test Menu sheet
        /// </summary>
        public virtual bool ExcludeCartridgeMapping(TestRecordDO toRec, TestRecordDO fromRec)
        {
            // Needs both the failed flag and a non-empty status; otherwise nothing is cleared.
            if ((fromRec.Failed ?? false) && !String.IsNullOrEmpty(fromRec.Status))
            {
                var qccCode = _GetQCCCodeNumber(fromRec.Comment);
                if (_QCCCodesNoMap2Name.Contains(qccCode))
                {
                    toRec.CartridgeTypePKID = null;
                    toRec.CartridgeLotPKID = null;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// QCC codes whose failed tests are not mapped to a cartridge type or lot.
        /// </summary>
        static int[] _QCCCodesNoMap2Name = { 15, 20, 21, 69 };
       
        /// <summary>
        /// Takes the second space-separated word as the code, e.g. "QCC 20" gives 20. A comment
        /// with no space gives 1000, which is in no list; a second word that is not a number gives
        /// 0. A null comment throws.
        /// </summary>
        static int _GetQCCCodeNumber(string codeString)
        {
            var delimiter = new[]{' '};
            var list = codeString.Split(delimiter);

            int result = 1000;
            if (list.Length == 1)
                return result;

            int.TryParse(list[1], out result);
            return result;
        }
    }
}
