/*
 * Declares one internal boolean check over a test record, a test type name and a flag identifier.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.QCTestResultsManagement
{
    internal interface IQCFlagEvaluator
    {
        bool Evaluate(TestRecordDO rec, string testTypeName, long flagPKID);
    }
}
