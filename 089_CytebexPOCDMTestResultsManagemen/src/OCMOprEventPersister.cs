/*
 * Stores QC and training test inputs through a new TrackerMgr for each call. The operator is
 * matched by ID in the cached operator list, and the database is closed once the save is done.
 */
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.OCMManagement;
using OM = global::Cytebex.POC.DM.Framework;
using PocFramework = global::Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class OCMOprEventPersister
    {
        public static void SaveQCTest(PocFramework.DFQCTestInputDTO qcTestRecordInputDTO)
        {
            // Yields null when the operator ID isn't cached, and that null is passed on to the
            // save.
            var op = AppCacheMgr.GetInstance().GetCachedOperatorDTOList()
                .Where(c => c.OperatorID == qcTestRecordInputDTO.OperatorDTO.OperatorID).FirstOrDefault();

            TrackerMgr trackerMgr = new TrackerMgr();
            trackerMgr.SaveQCTestRecordInput(qcTestRecordInputDTO, op);
            trackerMgr.CloseDb();
        }
        /// <summary>
        /// Works like SaveQCTest but takes a patient-test input and stores it with
        /// SavPatientTestInput.
        /// </summary>
        public static void SaveTrainingTest(PocFramework.DFPatientTestInputDTO qcTestRecordInputDTO)
        {
            var op = AppCacheMgr.GetInstance().GetCachedOperatorDTOList()
                .Where(c => c.OperatorID == qcTestRecordInputDTO.OperatorDTO.OperatorID).FirstOrDefault();

            TrackerMgr trackerMgr = new TrackerMgr();
            trackerMgr.SavPatientTestInput(qcTestRecordInputDTO, op);
            trackerMgr.CloseDb();
        }
    }
}
