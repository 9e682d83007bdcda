using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Grace-period queue: tests are held, then released by periodic calls to ProcessQueuedTests.
    /// </summary>
    public interface IGracePeriodMgr
    {
        /// <summary>
        /// Call before the first ProcessIncomingTest so the queue is set up.
        /// </summary>
        void Initialize();
        ///<summary>
        /// Process an incoming test record.
        ///</summary>
        ///<returns>Whether a test was queued (true) or not (false)</returns>
        bool ProcessIncomingTest(TestRecordDO rec);
        ///<summary>
        ///Process the grace period queue and returns tests that are released for process
        ///Should be executed periodicaly
        ///</summary>
        ///<returns>List of test record IDs that are released for process</returns>
        List<long> ProcessQueuedTests();
    }
}
