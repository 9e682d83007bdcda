/*
 * Attaches an out-of-range flag to an i-STAT test record. An item interpreted as LL or HH takes
 * precedence and the record gets criticalFlag. Failing that, an item whose interpretation code
 * equals the high or low AMR value gives the record flag. With neither, nothing is added and false
 * is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    #region iSTAT

    public class iSTATOORAlertEvaluator : IOutOfRangeAlertEvaluator
    {
        public bool Evaluate(TestRecordDO rec, bool isCritical, FlagDO flag, string flagName, string flagTypeName, FlagDO criticalFlag)
        {
            // The list is created even when no flag is added, so a record may leave with an empty
            // list.
            if (rec.TestRecordFlags == null) rec.TestRecordFlags = new List<TestRecordFlagDO>();

            TestRecordFlagDO recFlag = new TestRecordFlagDO
            {
                TestRecord = rec
            };

            TestItemDO criticalItem = null;

            criticalItem = rec.TestItems.Where(c => c.Interpretation == "LL" || c.Interpretation == "HH").FirstOrDefault();


            if (criticalItem != null)
            {
                recFlag.Flag = criticalFlag;
                
            }
            else
            {
                criticalItem = rec.TestItems.Where(c => c.InterpretationCode == iStatConstants.AMRFlag_Value_High + "" || c.InterpretationCode == iStatConstants.AMRFlag_Value_Low + "").FirstOrDefault();

                if (criticalItem != null)
                {
                    recFlag.Flag = flag;
                }
            }

            if (criticalItem == null) return false;


            rec.TestRecordFlags.Add(recFlag);

            return true;
        }
    }
    #endregion
}
