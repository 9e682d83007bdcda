/*
 * Resolves the cartridge lot for a test record by lot number, either counting one more test
 * against an existing lot or creating a new lot. Process matches fromRec's lot number against the
 * stored lots. On a match it increments ScannedTestCount and saves the update. Otherwise it builds
 * a new lot through _CreateNewReagentLot and saves that. In both cases toRec.CartridgeLotPKID
 * receives the lot's ID.
 */
using System;
using System.Linq;

using Cytebex.POC.DM.AppCacheMgmt;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects; 

namespace Cytebex.POC.DM.TestResultsManagement
{

    public class AccuChekReagentProcessor : IReagentProcess
    {
        public void Process(TestRecordDO toRec, TestRecordDO fromRec)
        {
            //check to see if the existing reagent needs updating 
            //based upon ChemReagent

            using (var da = new DataAccessor())
            {
                // OverwriteChanges refreshes tracked lots from the database, so the count
                // incremented below is the stored value. Only the lot number is matched, and the
                // first match wins.
                CartridgeLotDO clDO = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges)
                    .FirstOrDefault(c => c.LotNum == fromRec.CartridgeLot.LotNum);
                if (clDO != null)
                {
                    // A lot stored with ScannedTestCount 4 is saved as 5.
                    clDO.ScannedTestCount = clDO.ScannedTestCount + 1;
                    toRec.CartridgeLotPKID = clDO.ID;
                    clDO.SetState(DOState.UPDATED, true);
                    da.SaveChanges(clDO);
                }
                else
                {
                    CartridgeLotDO newClDO = _CreateNewReagentLot(fromRec,  toRec.CartridgeTypePKID);
                    newClDO.SetState(DOState.NEW, true);
                    da.SaveChanges(newClDO);

                    // The new lot's ID is read only after SaveChanges.
                    toRec.CartridgeLotPKID = newClDO.ID;
                }
            }
        }

        /// <summary>
        /// Creates the lot in memory only; the caller sets its state and saves it. ScannedTestCount
        /// starts at 1 to count the current test. The cartridge type comes from the target record,
        /// and both timestamps share one captured time.
        /// </summary>
        private CartridgeLotDO _CreateNewReagentLot(TestRecordDO fromRec, long? cartTypePKID)
        {
            //default values for the reagent lot that we need to
            //set early and not in the mapping function
            DateTimeOffset nowTime = DateTime.Now;
            using (DataAccessor da = new DataAccessor())
            {

                CartridgeLotDO clDO = new CartridgeLotDO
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
                    CUDCODE = 1,
                    UpdateTime = nowTime,
                    CreateTime = nowTime
                };
                return clDO;
            }
        }
    }
}
