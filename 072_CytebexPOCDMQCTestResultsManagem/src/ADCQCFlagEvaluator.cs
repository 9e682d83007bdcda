/*
 * Checks a control test record's first test item against that item's reference range. A reading
 * inside the range marks the record passed. A reading outside the range marks it failed and
 * attaches two flags: a record flag carrying the caller's flag ID, and an item flag for LOW or
 * HIGH. The method returns true only when those flags are attached.
 */
using System.Linq;
using System.Collections.Generic;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;


namespace Cytebex.POC.DM.QCTestResultsManagement
{
    public class ADCQCFlagEvaluator : IQCFlagEvaluator
    {
        public bool Evaluate(TestRecordDO rec, string testTypeName, long flagPKID)
        {
            // A record of any non-control test type is marked passed without any range check.
            if (testTypeName != "CONTROL")
            {
                rec.Status = TestRecordConstants.Passed_Status;
                return false;
            }

            // Only the first test item is evaluated, and a record with no items is left unchanged.
            TestItemDO item = rec.TestItems.FirstOrDefault();
            if (item == null)
            {
                return false;
            }

            double refLow = 0, refHigh = 0;

            if (!string.IsNullOrEmpty(item.RefLow))
            {
                double.TryParse(item.RefLow, out refLow);
            }
            if (!string.IsNullOrEmpty(item.RefHigh))
            {
                double.TryParse(item.RefHigh, out refHigh);
            }
            // A bound that is empty, unparseable or exactly zero is 0 here, so the record keeps
            // its status and gets no flag.
            if (refLow == 0 || refHigh == 0)
            {
                return false;
            }

            double analyteValue = 0;
            // A reading that cannot be parsed leaves the status unchanged.
            if (!double.TryParse(item.QualityValue, out analyteValue))
            {
                return false;
            }

            // Both bounds are inclusive: with a range of 10 to 20, readings of 10 and 20 both
            // pass.
            if (analyteValue >= refLow && analyteValue <= refHigh)
            {
                rec.Status = TestRecordConstants.Passed_Status;
                return false;
            }

            // The item flag ID is looked up by name in the application cache, so a reading of 25
            // against 10 to 20 gets the HIGH ID. A NaN reading fails both comparisons and leaves
            // this at 0.
            long lfPkId = 0;
            if (analyteValue < refLow)
            {
                string lfPkIDStr = AppCacheMgr.GetInstance().GetFlagIDByName(FlagDef.LOW).ToString();
                lfPkId = long.Parse(lfPkIDStr);
            }
            else if (analyteValue > refHigh)
            {
                string hfPkIDStr = AppCacheMgr.GetInstance().GetFlagIDByName(FlagDef.HIGH).ToString();
                lfPkId = long.Parse(hfPkIDStr);
            }
            if (lfPkId != 0)
            {
                rec.Status = TestRecordConstants.Failed_Status;

                TestRecordFlagDO theFlag = new TestRecordFlagDO() { TestRecord = rec, FlagPKID = flagPKID };
                // Any existing record and item flag lists are replaced rather than appended to, so
                // each ends up holding just this one flag.
                rec.TestRecordFlags = new List<TestRecordFlagDO>();
                rec.TestRecordFlags.Add(theFlag);

                item.TestItemFlags = new List<TestItemFlagDO>();
                item.TestItemFlags.Add(new TestItemFlagDO() { FlagPKID = lfPkId, TestItem = item });

                return true;
            }

            return false;
        }
    }
}
