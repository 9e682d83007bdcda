using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Repeat-test hold queue together with grace-period queue operations.
    /// </summary>
    public interface IRepeatTestMgr
    {
        #region Test Repeat Logic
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
        ///Process the OnHold queue and returns tests that are released for process
        ///Should be executed periodicaly
        ///</summary>
        ///<returns>List of test record IDs that are released for process</returns>
        List<long> ProcessOnHoldTests();
        #endregion
        #region for Grace Period Wait
        #region Operations for Repeat Test Intervals
        /// <summary>
        /// Loads the repeat test intervals.
        /// </summary>
        void LoadRepeatIntervals();
        #endregion

        #region Operations for Grace Period
        /// <summary>
        /// Sets up the grace-period queue.
        /// </summary>
        void InitializeGracePeriod();
        /// <summary>
        /// Returns the grace period as an int.
        /// </summary>
        int LoadGracePeriod();
        /// <summary>
        /// Returns whether the record was added to the queue.
        /// </summary>
        bool AddToGracePeriodQueue(TestRecordDO rec);
        /// <summary>
        /// Returns the IDs of records released from the grace-period queue.
        /// </summary>
        List<long> ProcessGracePeriodQueuedTests();
        /// <summary>
        /// Removes one record from the grace-period queue by its ID.
        /// </summary>
        void RemoveTestFromGracePeriodQueue(long recordID);
        /// <summary>
        /// Returns a bool for the send-last setting.
        /// </summary>
        bool IsConfiguredToSendLast();
        /// <summary>
        /// Returns the wait mode as an int.
        /// </summary>
        int GetGracePeriodWaitMode();
        #endregion
        #endregion
    }
}
