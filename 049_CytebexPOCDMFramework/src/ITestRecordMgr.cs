using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// ServiceContract applies to ITestRecordMgr, so its OperationContract members are exposed.
    /// </summary>
    [ServiceContract]
    /// <summary>
    /// TestRecordCollection
    /// uc : UC-TestResults-000.docx
    /// uc : UC-Alert-210.docx
    /// cc : Class Diagrams\TestManagementComponents.jpg
    /// </summary>
    public interface ITestRecordMgr
    {
        [OperationContract]
        DataStatisticsDO GetStatistics();

        #region SendToLis
        /// <summary>
        /// Call to send (or re-send) a record to the LIS.
        /// At this point the record is no longer "pended", re-sends do not put the record back into
        /// "pending" state.
        /// </summary>
        /// <param name="record">The record to send.</param>
        /// <returns>Number of records sent, should be either 1 or 0.</returns>
        [OperationContract]
        int SendToLIS(TestRecordDO record);
        #endregion //SendToLis

        /// <summary>
        /// Acknowledge all the alerts of a given test record
        /// </summary>
        /// <param name="recordID">Test Record to acknowledge</param>
	    [OperationContract]
	    void AcknowledgeAlerts(int recordID, string updaterLoginName);

		/// <summary>
		/// Acknowledge the review task of a given test record
		/// </summary>
		/// <param name="recordID">Test Record to acknowledge</param>
		/// <param name="updaterLoginName">user ID who acknowledge the review task</param>
		[OperationContract]
        void UpdateTestRecord(int recordID, string updaterLoginName);

		/// <summary>
		/// Returns a count of the number of reviewable tests still to be rev
		/// </summary>
		/// <param name="location">Location to count the tests for.</param>
		/// <returns>The number of reviewable tests for the specified location.</returns>
	    [OperationContract]
	    long TestRecordReviewedCount(LocationDO location = null);

        /// <summary>
        /// Finds the test records for the given cartridge lot.
        /// </summary>
        [OperationContract]
        List<TestRecordDO> FindTestRecordsByCartridgeLot(CartridgeLotDO lot);

        /// <summary>
        /// Finds the test records by analyte name.
        /// </summary>
        [OperationContract]
        List<TestRecordDO> FindTestRecordsByAnalyteName(string analyteName);

		/// <summary>
		/// WCF clients do not see the C# defaults. With log false, logging is requested off.
		/// </summary>
		[OperationContract]
		int UpdateLocationField(TestRecordDO record, LocationDO location, string updater = null, DateTime? updateTime=null, bool log = false);

        /// <summary>
        /// Sets the cartridge lot from a DO.
        /// </summary>
        [OperationContract]
        int UpdateCartridgeLotField(TestRecordDO record, CartridgeLotDO cartridgeLot);

        /// <summary>
        /// Overload that takes the lot number as a string.
        /// </summary>
        [OperationContract(Name = "UpdateCartridgeLotFieldByLotNum")]
        int UpdateCartridgeLotField(TestRecordDO record, string cartrdgeLotNum);

        /// <summary>
        /// Acknowledges all flags on the given record.
        /// </summary>
        [OperationContract]
        void TestRecordAckAllFlags(TestRecordDO record);

        /// <summary>
        /// Returns void, so the outcome is not reported back to the caller.
        /// </summary>
        [OperationContract]
        void Exclude(TestRecordDO record);
    }
}
