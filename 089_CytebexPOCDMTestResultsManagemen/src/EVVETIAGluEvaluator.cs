/*
 * Holds two EVVETIA glucose hooks. The alert evaluator attaches the given flag to a record whose
 * first test item carries a flag, and fills in that item flag's ID from the cache when it is 0.
 * The reagent processor sets the record's cartridge serial text and finds or creates the cartridge
 * lot by lot number with the source lot's range limits. It then counts the scan, sets the record's
 * lot key and links the lot to the Unassigned location.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LocationManagement;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class EVVETIAGluOORAlertEvaluator: IOutOfRangeAlertEvaluator
    {
        public bool Evaluate(TestRecordDO record, bool isCritical, FlagDO flag, string flagName, string flagTypeName, FlagDO criticalFlag)
        {
            // Only the first test item and its first flag are examined. A record with no items, or
            // whose first item has no flags, gets no record flag and the method returns false.
            if (record.TestItems.FirstOrDefault() == null || record.TestItems.FirstOrDefault().TestItemFlags.FirstOrDefault() == null)
            {
                return false;
            }

            TestItemFlagDO testItemFlagDO = record.TestItems.First().TestItemFlags.First();
            // An item flag with key 0 and a name gets its flag ID resolved by name through the
            // application cache.
            if (testItemFlagDO.FlagPKID == 0 && !string.IsNullOrEmpty(testItemFlagDO.Name))
            {
                long flagID = (long)AppCacheMgr.GetInstance().GetFlagIDByName(testItemFlagDO.Flag.Name);
                testItemFlagDO.Flag.ID = flagID;
            }

            TestRecordFlagDO testRecordFlagDO = new TestRecordFlagDO() { TestRecord = record, Flag = flag };
            record.TestRecordFlags.Add(testRecordFlagDO);

            return true;
        }
    }

    public class EVVETIAGluReagentProcessor : IReagentProcess
    {
        public void Process(TestRecordDO toRec, TestRecordDO fromRec)
        {
            // This is built before the checks below, so type code GL and lot 123 give GL-123.
            toRec.CartridgeSerialsNum = fromRec.CartridgeType.Code + "-" + fromRec.CartridgeLot.LotNum;
        
            // With no type code, the target's type key is cleared and no lot work is done. With a
            // type code but no lot number, the type key is kept but the method also stops.
            if (string.IsNullOrEmpty(fromRec.CartridgeType.Code))
            {
                toRec.CartridgeTypePKID = null;
                return;
            }

            if (string.IsNullOrEmpty(fromRec.CartridgeLot.LotNum))
            {
                return;
            }

            DataAccessor da = new DataAccessor();
            CartridgeLotDO cartLot = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges)
                .Where(c => c.LotNum == fromRec.CartridgeLot.LotNum).FirstOrDefault();

            if (cartLot != null)
            {
                _SetRange(fromRec.CartridgeLot, cartLot);
                // A null count stays null; otherwise it goes up by one, so 5 becomes 6.
                cartLot.ScannedTestCount = cartLot.ScannedTestCount == null? null : cartLot.ScannedTestCount + 1;
                cartLot.SetState(DOState.UPDATED, true);
                da.SaveChanges(cartLot);
            }
            else
            {
                // A lot not yet stored is created from the source lot with a count of 1 and the
                // target record's type key.
                cartLot = _CreateNewReagentLot(fromRec, toRec.CartridgeTypePKID);
                _SetRange(fromRec.CartridgeLot, cartLot);
                cartLot.SetState(DOState.NEW, true);
                da.SaveChanges(cartLot);
            }

            // Taken after the save above, from whichever lot object was saved.
            toRec.CartridgeLotPKID = cartLot.ID;

            //Reagent lot location
            CartridgeLotByLocationDO cartLotLoc = new CartridgeLotByLocationDO()
            {
                CartridgeLot = cartLot,
                Location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.Name == "Unassigned").FirstOrDefault()
            };
            // A new link to the Unassigned location is saved on every call that gets this far, for
            // existing lots as well as new ones.
            cartLotLoc.SetState(DOState.NEW, true);
            da.SaveChanges(cartLotLoc);
            da.Dispose();
        }

        private void _SetRange(CartridgeLotDO fromLot, CartridgeLotDO toLot)
        {
            // A null source lot leaves all six limits on the target unchanged.
            if (fromLot == null) return;

            toLot.LowStartLimit = fromLot.LowStartLimit;
            toLot.LowEndLimit = fromLot.LowEndLimit;
            toLot.NormalStartLimit = fromLot.NormalStartLimit;
            toLot.NormalEndLimit = fromLot.NormalEndLimit;
            toLot.HighStartLimit = fromLot.HighStartLimit;
            toLot.HighEndLimit = fromLot.HighEndLimit;
        }

        private CartridgeLotDO _CreateNewReagentLot(TestRecordDO fromRec, long? cartTypePKID)
        {
            // The creation time is the local time of this call, not the test time.
            DateTimeOffset createTime = DateTimeOffset.Now;

            DataAccessor da = new DataAccessor();
            CartridgeLotDO cartridgeLot = new CartridgeLotDO()
            {
                LotNum = fromRec.CartridgeLot.LotNum,
                ExpirationDate = fromRec.CartridgeLot.ExpirationDate,
                cartridgeTypePKID = cartTypePKID,
                Active = true,
                Enabled = true,
                ReceivingTemperatureStrip = string.Empty,

                ManufactureLocation = fromRec.CartridgeLot.ManufactureLocation,
                ManufactureDate = fromRec.CartridgeLot.ManufactureDate,
                ScannedTestCount = 1,
                CreateTime = createTime
            };
            da.Dispose();

            return cartridgeLot;
        }
    }
}
