/*
 * Declares the patient test record service: adding a record, sending a stored record to the LIS
 * automatically by ID, and setting up and processing repeat-test queues.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Framework;
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    public interface IPatientTestRecordMgr
    {
        [OperationContract]
        TestRecordDO Add(TestRecordDO record);

        [OperationContract]
        void AutoSendPatientTestToLIS(long recordId);
        [OperationContract]
        void InitializeRepeatTestQueues();
        /// <summary>
        /// Its single object parameter and void return match the shape of the TimerCallback
        /// delegate.
        /// </summary>
        [OperationContract]
        void CheckRepeatPriorAutoSendPatientTestToLIS(object a);
        [OperationContract]
        void ProcessRepeatTestQueues();
    }
}
