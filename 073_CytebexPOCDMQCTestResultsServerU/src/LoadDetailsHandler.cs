/*
 * Loads one QC test record's full detail for display and returns it as the response data. Execute
 * copies the request's type, GUID and command onto a new response, then runs the work inside
 * DMExceptionMgr.Process, which reports the outcome through an ExceptionStatusDO. The handler
 * reads the record ID and an optional "TestTime" value from the request parameters and passes them
 * to LoadDetail. LoadDetail converts the loaded record, then attaches detail tabs chosen by device
 * model type, the detail view config and, for one device model, extra data and notes views.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TestResultsServerUIService;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class LoadDetailsHandler : ICmdExecuter
    {
        public ResponseDO Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
            var status = _LoadDetailHandler(request, response);
            if (!status.Success)
            {
                response.Error = true;
                // On failure Data holds the error message in place of a detail DTO.
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _LoadDetailHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                int recordID = 0;
                bool getLatestIteration = false;

                // Parameters are read by position: index 1 is the record ID and index 2 the
                // latest-iteration flag. A failed parse leaves recordID at 0, so LoadDetail
                // returns an empty DTO.
                int.TryParse(request.Parameters[1].Value, out recordID);
                bool.TryParse(request.Parameters[2].Value, out getLatestIteration);

                // Stored Time parameter for testrecord iteration
                CommandParameterDO timeParameterItem = request.Parameters.Where(c => c.Name == "TestTime").FirstOrDefault();
                string timeParameter = timeParameterItem == null ? string.Empty : timeParameterItem.Value;
                // The value is split at the first space only, so "d t" yields the date part "d"
                // and the time part "t" for ConvertToDateTime. A missing parameter or a value with
                // no space gives one segment and leaves testTime null.
                string[] timeSegment = timeParameter.Split(new string[] { " " }, 2, StringSplitOptions.None);
                DateTime? testTime = timeSegment.Length > 1 ? DateUtilities.ConvertToDateTime(timeSegment[0], timeSegment[1]) : (DateTime?)null;

                response.Data = LoadDetail(recordID, testTime);
            }, status);
            return status;
        }

        internal static QCTestDetailDTO LoadDetail(int recordID, DateTime? testTime = null)
        {
            QCTestDetailDTO detailDTO = new QCTestDetailDTO();
            // A zero or negative ID skips all loading and returns a freshly constructed DTO.
            if (recordID > 0)
            {
                QCTestRecordMgr qCTestRecordMgr = new QCTestRecordMgr();
                QCTestRecordDDO testRecordDDO = qCTestRecordMgr.LoadQCRecordDetail(recordID, testTime);
                QCTestConverter testRecordConverter = new QCTestConverter();
                detailDTO = testRecordConverter.DDO2QCTestDetailDTO(testRecordDDO);

                // load test record details tabs
                var testRecordMgr = new TestRecordMgr();
                string deviceModelName = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID);
                string deviceModelType;
                // Tab lookup for EQC tests uses the model name with the test type appended, so
                // model "M" becomes "M/EQC"; all other test types use the bare model name, which
                // is also what the DTO reports as DeviceModelType.
                if (testRecordDDO.TestTypeName == "EQC")
                    deviceModelType = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID) + "/" + testRecordDDO.TestTypeName;
                else
                    deviceModelType = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID);
                var detailTabs = QCRecordDetailTabConfig.LookupTestDetailsTabByDeviceModelType(deviceModelType);
                detailDTO.DetailTabsList.DeviceModelType = deviceModelName;
                detailDTO.DetailTabsList.DetailTabs = detailTabs;
                // load test record detai view config and data
                var recordDetailViewFacade = new TestRecordDetailViewFacade<QCTestRecordDDO>();
                var testRecordDetailViewDTO = recordDetailViewFacade.GetViewConfigDTO(testRecordDDO);
                detailDTO.DetailViewDTO = testRecordDetailViewDTO;

                // Only the i-STAT500 model gets the extra data view; the notes view below also
                // requires a test type other than EQC.
                if (deviceModelName == "i-STAT500")
                {
                    var testRecordExtraDataViewFacade = new TestRecordExtraDataViewFacade<QCTestRecordDDO>();
                    var extraDataViewDTO = testRecordExtraDataViewFacade.GetViewConfigDTO(testRecordDDO);
                    detailDTO.ExtraDataViewDTO = extraDataViewDTO;
                }

                //load note view config and data
                if (deviceModelName == "i-STAT500" && testRecordDDO.TestTypeName != "EQC")
                {
                    var testRecordNoteViewFacade = new TestRecordSTATNotesViewFacade<QCTestRecordDDO>();
                    var testRecordNoteViewDTO = testRecordNoteViewFacade.GetViewConfigDTO(testRecordDDO);
                    detailDTO.STATNotesViewDTO = testRecordNoteViewDTO;
                }
            }

            return detailDTO;

        }
    }
}
