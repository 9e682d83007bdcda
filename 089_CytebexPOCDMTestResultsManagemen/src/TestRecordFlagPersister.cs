using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.TestResultsManagement
{
    /// <summary>
    /// Test Record Flag Persister
    /// </summary>
    public class TestRecordFlagPersister
    {
        /// <summary>
        /// save a test record flag
        /// </summary>
        /// <param name="flagName">flag name</param>
        /// <returns>the saved TestRecordFlagDO</returns>
        public static TestRecordFlagDO Save(string flagName)
        {
            TestRecordFlagDO flag = new TestRecordFlagDO();
            long recFlagPKID = DM.AppCacheMgmt.AppCacheMgr.GetInstance().GetFlagIntIDByName(flagName);
            flag.FlagPKID = recFlagPKID;
            return flag;
        }
    }
}
