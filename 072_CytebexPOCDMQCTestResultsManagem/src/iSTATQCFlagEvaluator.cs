/*
 * Converts the iSTAT-specific passed and failed statuses of a control record to the common
 * statuses. When the result is failed, it adds a record flag with the caller's flag ID and returns
 * true. Records of other test types are left untouched and return false.
 */
using System.Collections.Generic;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    public class iSTATQCFlagEvaluator : IQCFlagEvaluator
    {
        public bool Evaluate(TestRecordDO rec, string testTypeName, long flagPKID)
        {
            if (testTypeName != "CONTROL")
            {
                return false;
            }

            // Any other status passes through unchanged, so a record that already holds the common
            // Failed status is still flagged below.
            if (rec.Status == TestRecordConstants.iSTAT_Passed_Status)
            {
                rec.Status = TestRecordConstants.Passed_Status;
            }
            else if (rec.Status == TestRecordConstants.iSTAT_Failed_Status)
            {
                rec.Status = TestRecordConstants.Failed_Status;
            }

            if (rec.Status == TestRecordConstants.Failed_Status)
            {
                // The flag list is created only when missing, and the new flag is appended after
                // any flags already there.
                if (rec.TestRecordFlags == null)
                {
                    rec.TestRecordFlags = new List<TestRecordFlagDO>();
                }
                TestRecordFlagDO theFlag = new TestRecordFlagDO() { TestRecord = rec, FlagPKID = flagPKID };
                rec.TestRecordFlags.Add(theFlag);
                return true;
            }

            return false;
        }
    }
}
