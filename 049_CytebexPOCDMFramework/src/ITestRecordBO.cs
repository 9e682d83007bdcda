/*
 * Contract that updates a test record from its original and changed versions.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
namespace Cytebex.POC.DM.Framework
{
    public interface ITestRecordBO
    {
        bool Update(TestRecordDO originalRecord, TestRecordDO updateDO);
    }
}
