/*
 * Decides whether a test record needs an out-of-range flag and, if so, attaches one. Records
 * marked failed are skipped. For a critical check, items interpreted as LL, HH, < or > qualify.
 * Otherwise, items carrying a flag whose flag type name equals flagTypeName qualify. If any item
 * qualifies, a new record flag is built from flag, marked unacknowledged and uncorrected, appended
 * to the record, and true is returned.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

#endregion

namespace Cytebex.POC.DM.TestResultsManagement
{
    #region Bulldog
    public class BulldogOORAlertEvaluator : IOutOfRangeAlertEvaluator
    {
        public bool Evaluate(TestRecordDO rec, bool isCritical, FlagDO flag, string flagName, string flagTypeName, FlagDO criticalFlag)
        {
            bool retVal = false;
            // A null Failed counts the same as false, so only an explicit true skips the record.
            if (rec != null && (rec.Failed == null || rec.Failed == false))
            {
                IEnumerable<TestItemDO> items = null;
                if (isCritical)
                {
                    items = rec.TestItems.Where(c => c.Interpretation == "LL"|| c.Interpretation == "HH"
                        || c.Interpretation == "<" || c.Interpretation == ">");
                }
                else
                {
                    items = (from item in rec.TestItems
                             where item.TestItemFlags != null &&
                             item.TestItemFlags.Any(c => c.Flag.FlagType.Name == flagTypeName)
                             select item);
                }
                if (items != null && items.Count() > 0)
                {
                    TestRecordFlagDO recFlag = new TestRecordFlagDO
                        {
                            Flag = flag,

                            Acknowledged = false,

                            Corrected = false
                        };//end of new 

                    // The list is created on demand so the Add below works on a record loaded
                    // without flags.
                    if (rec.TestRecordFlags == null) rec.TestRecordFlags = new List<TestRecordFlagDO>();
                    rec.TestRecordFlags.Add(recFlag);
                    retVal = true;
                }
            }
            return retVal;

        }
    }
    #endregion
}
