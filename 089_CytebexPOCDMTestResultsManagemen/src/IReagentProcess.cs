/*
 * Declares one operation over two test records, a target and a source.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    internal interface IReagentProcess
    {
        void Process(TestRecordDO toRecord, TestRecordDO fromRecord);
    }
}
