/*
 * Handles the UpdatePatientID command. It applies one patient ID, patient name and set of editable
 * fields to every record ID listed in parameter 1. For each ID that parses, it calls
 * PatientTestRecordMgr.UpdatePatientID, then passes the returned records to
 * PatientTestResultsDS.PrepareResponseData. That adds one ActionResponseData entry per ID, and the
 * resulting list becomes the response data. Errors follow the same status pattern as the other
 * handlers, with the message replacing Data.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class UpdatePatientIDHandler : ICmdExecuter
    {
        /// <summary>
        /// Implement Interface ICmdExecuter
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            var retStatus = _UpdatePatientID(request, response);

            if (!retStatus.Success)
            {
                response.Error = true;
                response.Data = retStatus.Message;
            }

            return response;
        }


        /// <summary>
        /// Handle the UpdatePatientID command
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        ExceptionStatusDO _UpdatePatientID(RequestDO request, ResponseDO response)
        {
            var retStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                List<ActionResponseData> responseDataList = new List<ActionResponseData>();

                string recordIdStr = request.Parameters[1].Value;
                // Parameter 1 holds record IDs joined by '~'. For example, "12~15" updates records
                // 12 and 15 in that order.
                string[] recordIDArray =  recordIdStr.Split('~');
                if (recordIDArray != null)
                {
                    JavaScriptSerializer jss = new JavaScriptSerializer();
                    // Parameter 2 is JSON for the editable fields. It is deserialized once, and
                    // the same object is applied to every listed record.
                    PatientTestEditableInfoDTO ptEINfoDTO = jss.Deserialize<PatientTestEditableInfoDTO>(request.Parameters[2].Value);
                    string patName = request.Parameters[3].Value;
                    string patID = request.Parameters[4].Value;

                    PatientTestRecordMgr ptRecMgr = new PatientTestRecordMgr();

                    foreach (string pstrRecordId in recordIDArray)
                    {
                        // The starting value is overwritten by TryParse. Segments that do not
                        // parse, such as the empty one in "12~", are skipped without error.
                        int recordId = 1;
                        bool parsed = int.TryParse(pstrRecordId, out recordId);

                        if (parsed)
                        {
                            List<TestRecordDO> recordList = new List<TestRecordDO>();
                            // The returned records feed the LIS status rows of this ID's response
                            // entry.
                            recordList = ptRecMgr.UpdatePatientID(recordId, ptEINfoDTO, patName,  patID);
                            var responseDSmanager = new PatientTestResultsDS();
                            // Each successfully parsed ID adds exactly one entry to the shared
                            // list.
                            responseDataList = responseDSmanager.PrepareResponseData(responseDataList, recordList, ptRecMgr, recordId);
                        }
                    }
                }
                // If no ID parses, Data is still set, to an empty list.
                response.Data = responseDataList;
            }, retStatus);

            return retStatus;
        }
    }
}
