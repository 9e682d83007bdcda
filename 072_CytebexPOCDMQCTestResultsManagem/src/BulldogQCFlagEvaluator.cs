/*
 * Adds a record flag carrying the caller's flag ID to a record already marked failed. Any other
 * status leaves the record untouched and returns false, and the test type name is not consulted.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    public class BulldogQCFlagEvaluator : IQCFlagEvaluator
    {
        public bool Evaluate(TestRecordDO rec, string testTypeName, long flagPKID)
        {
            if (rec.Status != TestRecordConstants.Failed_Status)
            {
                return false;
            }

            // The flag list is created on first use and otherwise appended to, so earlier flags
            // are kept.
            if (rec.TestRecordFlags == null)
            {
                rec.TestRecordFlags = new List<TestRecordFlagDO>();
            }
            TestRecordFlagDO theFlag = new TestRecordFlagDO() { TestRecord = rec, FlagPKID = flagPKID };
            rec.TestRecordFlags.Add(theFlag);
            return true;
        }

    }
}
