/*
 * Builds one ActionResponseData entry per call for an Ajax reply. The entry holds a LIS status row
 * for each record in the given list, plus the detail DTO and detail view configuration of the
 * record with the given ID. The entry is appended to the caller's list, and that same list is
 * returned. Repeated calls, as in UpdatePatientIDHandler's loop, therefore add one entry per
 * record ID.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.PatientTestResultsManagement;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class PatientTestResultsDS
    {
        /// <summary>
        /// prepare the response data for Ajax
        /// </summary>
        /// <param name="responseDataList"></param>
        /// <param name="recordList"></param>
        /// <param name="patientTestRecordMgr"></param>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public List<ActionResponseData> PrepareResponseData(List<ActionResponseData> responseDataList, List<TestRecordDO> recordList, PatientTestRecordMgr patientTestRecordMgr, int recordId)
        {
            ActionResponseData actionResponseData = new ActionResponseData();

            // LIS status data, for all records
            actionResponseData.LISStatusList = new List<LISStatusData>();
            // A null or empty record list leaves LISStatusList empty but not null.
            if ((recordList != null) && (recordList.Count > 0))
            {
                foreach (TestRecordDO record in recordList)
                {
                    // Only HasAlert equal to true gives "Yes"; false or null gives "No". A missing
                    // patient ID or name is shown as "-".
                    actionResponseData.LISStatusList.Add(new LISStatusData()
                    {
                        TestRecordID = (int)record.ID,
                        SentToLIS = record.TransferStatus,
                        Alert = (record.HasAlert == true) ? "Yes" : "No",
                        PatientID = String.IsNullOrEmpty(record.PatientID) ? "-" : record.PatientID,
                        PatientName = String.IsNullOrEmpty(record.PatientFullName) ? "-" : record.PatientFullName
                    });
                }
            }

            // Detail info for current record
            patientTestRecordMgr.LoadByPKID(recordId);
            // Only the first detail record is used. If none comes back, TestRecordDTO and
            // DetailViewDTO stay unset, but the entry is still added.
            List<TestRecordDDO> thisRecordList = patientTestRecordMgr.LoadTestRecordDetail(recordId, null);
            if ((thisRecordList != null) && (thisRecordList.Count > 0))
            {
                // detail info of this record
                var ptConverter = new PatientTestConverter();
                actionResponseData.TestRecordDTO = ptConverter.DDO2PatientTestDetailDTO(thisRecordList[0]);

                // get detail view info
                var vConfiger = new TestRecordDetailViewFacade<TestRecordDDO>();
                actionResponseData.DetailViewDTO = vConfiger.GetViewConfigDTO(thisRecordList[0]);
            }

            // The entry is added even when both its status list and its detail parts are empty.
            responseDataList.Add(actionResponseData);

            return responseDataList;
        }
    }
}
