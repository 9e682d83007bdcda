/*
 * Acknowledges one or more patient test records in a single request and returns the refreshed UI
 * data for each record. Execute builds a response that echoes the request, then runs
 * _AcknowledgeHandler inside DMExceptionMgr.Process with a shared ExceptionStatusDO, and
 * afterwards turns a failed status into an error response. For every id that parses, the record is
 * loaded, sent to one of two acknowledge paths according to its flags, and its result is folded
 * into a list of ActionResponseData that becomes response.Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// One entry of the acknowledge reply: the LIS status rows, the updated test record and the
    /// detail view that the client replaces for a changed record.
    /// </summary>
    public class ActionResponseData
    {
        public List<LISStatusData> LISStatusList;
        public PatientTestDetailDTO TestRecordDTO { get; set; }
        public DetailViewDTO DetailViewDTO { get; set; }
    }

    public class AcknowledgeHandler : ICmdExecuter
    {
        #region Private members

        private ExceptionStatusDO _AcknowledgeHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                var responseData = new List<ActionResponseData>();

                // Parameter 1 holds tilde-separated record ids; for "12~abc~15", records 12 and 15
                // are acknowledged and "abc" is skipped because TryParse fails.
                var ids = request.Parameters[1].Value.Split(new char[] { '~' });
                if (ids != null)
                {
                    //Acknowledge multiple test records                    
                    var jsSerializer = new JavaScriptSerializer();
                    // Parameter 2 is JSON for the editable fields applied to every record in the
                    // batch; parameters 3 and 4 are the language and the user name.
                    PatientTestEditableInfoDTO editableInfo =
                        jsSerializer.Deserialize<PatientTestEditableInfoDTO>(request.Parameters[2].Value);

                    var userName = request.Parameters[4].Value;
                    var language = request.Parameters[3].Value;

                    var patientTestMgr = new PatientTestRecordMgr();

                    foreach (var id in ids)
                    {
                        var pkId = 1;
                        bool ret = Int32.TryParse(id, out pkId);
                        if (ret)
                        {
                            List<TestRecordDO> tmp = new List<TestRecordDO>();
                            TestRecordDO testDO = patientTestMgr.LoadByPKID(pkId);
                            // A record with an INVALID_PATIENTID or LIS-rejected flag takes the
                            // invalid-patient-ID path, audited as Acknowledged; a record with
                            // neither flag, or one that did not load, goes through
                            // MarkPatientTestAcknowledged by its id.
                            var flagDO = testDO == null ? null :
                                testDO.TestRecordFlags.Where(c => c.Flag.Name == "INVALID_PATIENTID" ||
                                            c.Flag.Name == TestRecordConstants.FlagName_LISRejected).FirstOrDefault();

                            if (flagDO != null)
                            {
                                tmp = patientTestMgr.MarkInvalidPatientIDAcknowledged(testDO, userName, editableInfo, language, AuditTrailEventName.Acknowledged);
                            }
                            else
                            {
                                tmp = patientTestMgr.MarkPatientTestAcknowledged(pkId, editableInfo, language, userName);
                            }
                        
                            //Update UI, replace the test record, the select detail view and LIS status
                            var resDS = new PatientTestResultsDS();
                            // The running list is passed in and replaced by the returned one, so
                            // response.Data ends up as whatever the last call returns.
                            responseData = resDS.PrepareResponseData(responseData, tmp, patientTestMgr, pkId);
                        }
                    }
                }
                // Send back all the changed data
                response.Data = responseData;

            },
            statusDO);

            return statusDO;
        }
        #endregion

        #region ICmdExecuter Members

        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO statusDO = _AcknowledgeHandler(request, response);

            // On failure, Data is overwritten with the status message, so the client receives text
            // instead of the record list.
            if (!statusDO.Success)
            {
                response.Error = true;
                response.Data = statusDO.Message;
            }

            return response;
        }
        #endregion
    }
}
