/*
 * Declares one evaluation that takes a test record, a critical status and flag details, and
 * returns a boolean.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public interface IOutOfRangeAlertEvaluator
    {
        bool Evaluate(TestRecordDO record, bool isCritical, FlagDO flag, string flagName, string flagTypeName, FlagDO criticalFlag);
    }
}
