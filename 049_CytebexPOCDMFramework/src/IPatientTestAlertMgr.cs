using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Each alert kind comes as a pair of operations: a count and a load.
    /// </summary>
    public interface IPatientTestAlertMgr
    { 
        #region Test Record Attention
        #region Notification
        /// <summary>
        /// handling patient leave profile flag
        ///</summary>
        int InvalidPatientIDTestRecordsCount();

        /// <summary>
        /// Loads the records that the count above counts.
        /// </summary>
        List<TestRecordDO> LoadInvalidPatientIDTestRecords();

        /// <summary>
        /// Get a count of :
        /// test results exceeding upper or lower bounds.
        /// positive test results
        ///</summary>
        int OutOfRangePatientTestRecordsCount();

        /// <summary>
        /// Loads the records that the count above counts.
        /// </summary>
        List<TestRecordDO> LoadOutOfRangePatientTestRecords();

        /// <summary>
        /// Get a count of outstanding alerts:
        /// reject flag
        ///</summary>
        int RepeatedTestRecordsCount();

        /// <summary>
        /// Loads the records that the count above counts.
        /// </summary>
        List<TestRecordDO> LoadRepeatedTestRecords();
        #endregion Notification
        #endregion
    }
}
