/*
 * Declares the record state changes behind sending test records to the LIS: fetching pending
 * batches, marking, resetting and storing LIS replies.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.ServiceModel;
namespace Cytebex.POC.DM.Framework
{
    public interface IRecordTransferUpdateMgr
    {
        #region for SendToLis
        List<long> GetPendingRecordBatch(int size);

        void SetPendingToLIS(long recordID);

        void ResetAllToPendingState();

        /// <summary>
        /// LISid defaults to LIS.
        /// </summary>
        void UpdateLISStatus(long recordid, string LISStatus, string LISMsg, string LISMsgTime, string patientName, string LISid="LIS");

        #endregion //for SendToLis

    }
}
