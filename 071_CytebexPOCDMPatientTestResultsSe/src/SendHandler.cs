/*
 * Sends patient test records to the LIS. Every request goes to one handler, whatever its command
 * text. The handler walks a tilde-separated list of record IDs, sends each record through
 * PatientTestRecordMgr, then reloads its detail rows and returns per-record LIS status, the detail
 * DTO and a detail view configuration. The work runs inside DMExceptionMgr.Process, and failures
 * come back through an ExceptionStatusDO that Execute turns into an error response. A second send
 * routine picks the resend flag from the ID count and the command name, and a helper publishes an
 * event through the communicator and logs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.PatientTestResultsServerUIService;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class SendHandler : ICmdExecuter
    {
        /// <summary>
        /// The status is only consulted when it reports failure, so an error the handler sets
        /// itself, such as the in-process refusal, stays on the response. On failure the status
        /// Message replaces Data.
        /// </summary>
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO() { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
            ExceptionStatusDO ret = _SendToLISHandler(request, response);
            // propagate the error if any
            if (!ret.Success)
            {
                response.Error = true;
                response.Data = ret.Message;
            }
            return response;
        }

        /// <summary>
        /// Parameter 1 holds record IDs joined by '~', 2 the editable patient info as JSON, 3 the
        /// user and 4 the location. Each ID that parses as an integer yields one ActionResponseData
        /// in the returned list. Text that does not parse, such as the empty piece in "12~~15", is
        /// skipped without an error.
        /// </summary>
        private ExceptionStatusDO _SendToLISHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO ret = new ExceptionStatusDO();            
            DMExceptionMgr.Process(
                delegate
                {
                    List<ActionResponseData> retData = new List<ActionResponseData>();
                    string[] ids = request.Parameters[1].Value.Split(new char[] { '~' });
                    if (ids != null)
                    {
                        JavaScriptSerializer jss = new JavaScriptSerializer();
                        PatientTestEditableInfoDTO infoDTO = jss.Deserialize<PatientTestEditableInfoDTO>(request.Parameters[2].Value);
                        string currentUser = request.Parameters[3].Value;
                        string currentLocation = request.Parameters[4].Value;
                        bool updateLISStatus = false; 

                        // send the patient test to lis                        
                        PatientTestRecordMgr mgr = new PatientTestRecordMgr();
                        foreach (string id in ids)
                        {
                            int testRecordID = 1;
                            bool isIntegerValue = int.TryParse(id, out testRecordID);
                            if (isIntegerValue)
                            {

                                ActionResponseData responseData = new ActionResponseData();
                                responseData.LISStatusList = new List<LISStatusData>();
                                TestRecordDO record = mgr.LoadByPKID(testRecordID);
                                // A record that was never sent goes out as a first send (false);
                                // any other transfer status makes this a resend (true).
                                if (record.TransferStatus == TestRecordConstants.TestTransferStatus_LISNotSent)
                                {
                                    updateLISStatus = false;
                                }
                                else
                                {
                                    updateLISStatus = true;
                                }

                                TestRecordMgr recordMgr = new TestRecordMgr();
                                // If a record is still being processed by the LIS, the whole
                                // request stops. The response becomes an error carrying the
                                // refusal text, and the return leaves the delegate before
                                // response.Data is set to the list. Records earlier in the ID list
                                // have already been sent at that point.
                                bool isLISUnderProcess = recordMgr.CheckIfLISUnderProcess(testRecordID);
                                if (isLISUnderProcess)
                                {
                                    response.Error = true;
                                    response.Data = TestRecordLabelConstants.ResendToLISNotAllowedIfInProcess;
                                    return;
                                }

                                // Records flagged with an invalid patient ID or an LIS rejection
                                // are sent as the full record with the edited patient info; all
                                // other records are sent by ID.
                                if (record != null && record.TestRecordFlags.Where(c => c.Flag.Name == "INVALID_PATIENTID" || c.Flag.Name == TestRecordConstants.FlagName_LISRejected).FirstOrDefault() != null)
                                {
                                    mgr.ManualSendInvalidPatientIDToLIS(record, currentLocation, infoDTO, currentUser, updateLISStatus);
                                }
                                else
                                {
                                    mgr.ManualSendPatientTestToLIS(testRecordID, infoDTO, currentUser, currentLocation, updateLISStatus);
                                }

                                // The detail rows are read after the send, so the returned status
                                // comes from the record's state at that point.
                                List<TestRecordDDO> testRecords = mgr.LoadTestRecordDetail(testRecordID);

                                if (testRecords != null && testRecords.Count > 0)
                                {
                                    PatientTestConverter converter = new PatientTestConverter();

                                    foreach (TestRecordDDO td in testRecords)
                                    {
                                        // Each detail row becomes one status entry. An empty
                                        // patient ID or name shows as "-", and the alert flag
                                        // shows as "Yes" or "No".
                                        responseData.LISStatusList.Add(new LISStatusData()
                                        {
                                            TestRecordID = Convert.ToInt32(td.ID),
                                            SentToLIS = td.TransferStatus,
                                            Msg = "",
                                            Alert = (td.HasAlert ? "Yes" : "No"),
                                            PatientID = (string.IsNullOrEmpty(td.PatientID) ? "-" : td.PatientID),
                                            PatientName = (string.IsNullOrEmpty(td.PatientName) ? "-" : td.PatientName)
                                        });

                                        // Only the row whose ID equals the requested record
                                        // supplies the detail DTO; the other rows add status
                                        // entries only.
                                        if (td.ID == testRecordID)
                                        {
                                            responseData.TestRecordDTO = converter.DDO2PatientTestDetailDTO(td);
                                        }
                                    }
                                }
                                var m = new TestRecordDetailViewFacade<TestRecordDDO>();
                                // The detail view configuration is built from the first detail
                                // row, or from null when the list is empty.
                                var d = m.GetViewConfigDTO(testRecords.FirstOrDefault());
                                responseData.DetailViewDTO = d;

                                retData.Add(responseData);

                            }
                        }
                    }
                    response.Data = retData;
                },
            ret, null);
            return ret;
        }

        /// <summary>
        /// Runs the same send loop without the in-process check, the LIS-rejected flag or the
        /// detail view configuration. updateLISStatus starts true and becomes false when more than
        /// one ID is given, and then the command name takes precedence: "ResendToLIS" forces true
        /// and "SendToLIS" forces false. For example, "3~4" with any other command gives false, and
        /// "3" with "ResendToLIS" gives true.
        /// </summary>
        private ExceptionStatusDO _SendToLISHandlerObselete(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO ret = new ExceptionStatusDO();
            DMExceptionMgr.Process(
                delegate
                {
                    List<ActionResponseData> retData = new List<ActionResponseData>();
                    string[] ids = request.Parameters[1].Value.Split(new char[] { '~' });
                    if (ids != null)
                    {
                        JavaScriptSerializer jss = new JavaScriptSerializer();
                        PatientTestEditableInfoDTO infoDTO = jss.Deserialize<PatientTestEditableInfoDTO>(request.Parameters[2].Value);
                        string currentUser = request.Parameters[3].Value;
                        string currentLocation = request.Parameters[4].Value;
                        bool updateLISStatus = true;
                        if (ids.Length > 1)
                        {
                            updateLISStatus = false;
                        }
                        if (request.Command == "ResendToLIS")
                        {
                            updateLISStatus = true;
                        }
                        else if (request.Command == "SendToLIS")
                        {
                            updateLISStatus = false;
                        }

                        // send the patient test to lis                        
                        PatientTestRecordMgr mgr = new PatientTestRecordMgr();
                        foreach (string id in ids)
                        {
                            int testRecordID = 1;
                            bool isIntegerValue = int.TryParse(id, out testRecordID);
                            if (isIntegerValue)
                            {

                                ActionResponseData responseData = new ActionResponseData();
                                responseData.LISStatusList = new List<LISStatusData>();
                                TestRecordDO record = mgr.LoadByPKID(testRecordID);
                                // Only the invalid-patient-ID flag routes a record to the
                                // record-based send here.
                                if (record != null && record.TestRecordFlags.Where(c => c.Flag.Name == "INVALID_PATIENTID").FirstOrDefault() != null)
                                {
                                    mgr.ManualSendInvalidPatientIDToLIS(record, currentLocation, infoDTO, currentUser, updateLISStatus);
                                }
                                else
                                {
                                    mgr.ManualSendPatientTestToLIS(testRecordID, infoDTO, currentUser, currentLocation, updateLISStatus);
                                }
                                
                                List<TestRecordDDO> testRecords = mgr.LoadTestRecordDetail(testRecordID);

                                if (testRecords != null && testRecords.Count > 0)
                                {
                                    PatientTestConverter converter = new PatientTestConverter();

                                    foreach (TestRecordDDO td in testRecords)
                                    {
                                        responseData.LISStatusList.Add(new LISStatusData()
                                        {
                                            TestRecordID = Convert.ToInt32(td.ID),
                                            SentToLIS = td.TransferStatus,
                                            Msg = "",
                                            Alert = (td.HasAlert ? "Yes" : "No"),
                                            PatientID = (string.IsNullOrEmpty(td.PatientID) ? "-" : td.PatientID),
                                            PatientName = (string.IsNullOrEmpty(td.PatientName) ? "-" : td.PatientName)
                                        });

                                        if (td.ID == testRecordID )
                                        {
                                            responseData.TestRecordDTO = converter.DDO2PatientTestDetailDTO(td);
                                        }
                                    }
                                }
                                retData.Add(responseData);
                            }
                        }
                    }
                    response.Data = retData;
                },
            ret, null);
            return ret;
        }

        /// <summary>
        /// Publishes the given object through the communicator using the event, command and config
        /// entries of CommunicatorConfigFiles, then logs the object's runtime type name.
        /// </summary>
        private void _PublishCommunicatorEvent(object eventData)
        {
            CommunicatorEventReceiver ret = new CommunicatorEventReceiver();            
            ret.PublishEvent(eventData, CommunicatorConfigFiles.Event, CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);

            TraceLog.LogInfo("DM.PatientTestResultsServerUIService", "PatientTestResultsServerUIService Publishing an Event: " + eventData.GetType().Name);
        }
    }
}
