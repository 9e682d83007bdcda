/*
 * Answers the LoadDetails command by reading a record ID and an optional test time from the
 * request, then loading that test record and up to two of its history records. These are packed
 * with the device-model tabs and view configurations into a DetailDataDTO, which becomes the
 * response data. Execute copies the request's type, GUID and command into the response and runs
 * the handler inside DMExceptionMgr.Process with a status object. When that status reports
 * failure, Execute marks the response as an error and replaces Data with the status message.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.PatientTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    /// <summary>
    /// Handle the command -- LoadDetails
    /// </summary>
    public class LoadDetailsHandler : ICmdExecuter
    {
        /// <summary>
        /// Load patient test result detail
        /// </summary>
        /// <param name="recordID"></param>
        /// <param name="testTime"></param>
        /// <returns></returns>
        internal static DetailDataDTO LoadDetail(int recordID, DateTime? testTime = null)
        {
            // The lists and the tabs object are created up front, so callers get empty, non-null
            // collections when the ID is not positive or no record is found.
            DetailDataDTO detailDataDTO = new DetailDataDTO() 
            {
                HistoryList = new List<PatientTestDetailDTO>(),
                RepeatList = new List<PatientTestDetailDTO>(),
                DetailTabsList = new DetailTabsByDeviceModelDTO()
            };
            PatientTestRecordMgr ptrMgr = new PatientTestRecordMgr();

            // A record ID of zero or below skips all loading, and the result keeps only the empty
            // containers.
            if (recordID > 0)
            {
                // Only the first returned record is used, and a null testTime is passed on
                // unchanged.
                TestRecordDDO thisRecord = ptrMgr.LoadTestRecordDetail(recordID, testTime).FirstOrDefault();

                if (thisRecord != null)
                {
                    //detail info of this record
                    var ptConverter = new PatientTestConverter();
                    // The selected record is always the first entry of HistoryList, and history
                    // records follow it.
                    detailDataDTO.HistoryList.Add(ptConverter.DDO2PatientTestDetailDTO(thisRecord));

                    // get latest 2 history test records for this patient ID
                    if ((thisRecord.HistoryRecordList != null) && (thisRecord.HistoryRecordList.Count > 0))
                    {
                        // This trims the record's own history list in place. For example, 5
                        // history entries become the first 2, so HistoryList ends with 3 items.
                        // Lists of 1 or 2 entries are kept whole.
                        if (thisRecord.HistoryRecordList.Count >= 3)
                        {
                            thisRecord.HistoryRecordList = thisRecord.HistoryRecordList.Take(2).ToList();
                        }

                        foreach (CommonTestRecordDDO cRecord in thisRecord.HistoryRecordList)
                        {
                            // Each history record is reloaded by its ID with no test time, and IDs
                            // that return nothing are skipped without error.
                            TestRecordDDO patientTRecord = ptrMgr.LoadTestRecordDetail((int)cRecord.ID, null).FirstOrDefault();
                            if (patientTRecord != null)
                            {
                                detailDataDTO.HistoryList.Add(ptConverter.DDO2PatientTestDetailDTO(patientTRecord));
                            }
                        }
                    }
                }

                // Returns before the tab and view lookups, so DetailTabsList keeps a null
                // DeviceModelType and DetailTabs.
                if (thisRecord == null)
                {
                    return detailDataDTO;
                }

                // detail tabs for this device model
                String deviceModelCategory = ptrMgr.GetDeviceModelName(thisRecord.DeviceModelPKID);

                List<TestRecordDetailTabDTO> tabList = TestRecordDetailTabConfig.LookupTestDetailsTabByDeviceModelType(deviceModelCategory);
                detailDataDTO.DetailTabsList.DeviceModelType = deviceModelCategory;
                detailDataDTO.DetailTabsList.DetailTabs = tabList;


                // get detail view info
                var vConfiger = new TestRecordDetailViewFacade<TestRecordDDO>();
                detailDataDTO.DetailViewDTO = vConfiger.GetViewConfigDTO(thisRecord);

                // This is an exact string match on the model name. For every other model,
                // STATNotesViewDTO and ExtraDataViewDTO stay null.
                if (deviceModelCategory == "i-STAT500")       // iSTAT test only
                {
                    var statnotes = new TestRecordSTATNotesViewFacade<TestRecordDDO>();
                    detailDataDTO.STATNotesViewDTO = statnotes.GetViewConfigDTO(thisRecord);

                    var extradataviewfacade = new TestRecordExtraDataViewFacade<TestRecordDDO>();
                    detailDataDTO.ExtraDataViewDTO = extradataviewfacade.GetViewConfigDTO(thisRecord);
                }
            }

            return detailDataDTO;
        }

        /// <summary>
        /// Implement the ICmdExecuter interface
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

            // On success, response.Data already holds the DetailDataDTO set inside the handler. On
            // failure, the status message overwrites it.
            var status = _LoadDetailHandler(request, response);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        /// <summary>
        /// Load Patient Info Handler - header view & detail views
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        ExceptionStatusDO _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            var status = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                int recordID;
                // Parameters[1] is read by position. If it does not parse, recordID stays 0, and
                // LoadDetail then returns only empty containers.
                int.TryParse(request.Parameters[1].Value, out recordID);
                bool refreshPT;
                bool.TryParse(request.Parameters[2].Value, out refreshPT);

                // Unlike the positional parameters, the test time is found by the name TestTime.
                // When it is absent, an empty string is used and no time is applied.
                CommandParameterDO testTimeParam = request.Parameters.Where(c => c.Name == "TestTime").FirstOrDefault();
                string timeParamString = testTimeParam == null ? "" : testTimeParam.Value;
                // Splits at the first space into at most two parts, so "a b c" gives "a" and "b
                // c". A value with no space gives one part, and testTime stays null.
                string[] strArrayP = timeParamString.Split(new string[] { " " }, 2, StringSplitOptions.None);
                DateTime? testTime = null;
                if (strArrayP.Length > 1)
                {
                    testTime = DateUtilities.ConvertToDateTime(strArrayP[0], strArrayP[1]);
                }
                response.Data = LoadDetail(recordID, testTime);

            }, status);

            return status;
        }
    }
}
