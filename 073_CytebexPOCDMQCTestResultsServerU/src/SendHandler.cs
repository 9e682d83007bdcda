/*
 * Sends one or more QC test records to the LIS and returns each record's refreshed detail together
 * with its LIS transfer status. Execute runs the work inside DMExceptionMgr.Process and, on
 * failure, sets Error and returns the status message as Data. Each record goes through load, send
 * and reload. The transfer status read before sending picks the resend flag, and the reload
 * afterwards makes the returned detail and LIS status reflect the send. Building the detail DTO
 * follows the same steps as LoadDetail in LoadDetailsHandler: tabs by device model type, the
 * detail view, and the i-STAT500-only views.
 */
using System;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TestResultsServerUIService;
using System.Collections.Generic;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class SendHandler : ICmdExecuter
    {
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// ICmdExecuter reference.
        /// </summary>
        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
            var status = _SendToLISHandler(request, response);
            if (!status.Success)
            {
                response.Error = true;
                response.Data = status.Message;
            }

            return response;
        }

        private ExceptionStatusDO _SendToLISHandler(RequestDO request, ResponseDO response)
        {

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                List<ActionResponseData> dataList = new List<ActionResponseData>();

                // Parameter 1 holds record IDs joined by '~'; for example, "12~15" sends records
                // 12 and 15 in that order.
                var ids = request.Parameters[1].Value.Split('~');

                if (ids != null)
                {
                    // The same comment from parameter 2 goes with every record sent.
                    var comment = request.Parameters[2].Value;
                    bool resendIfSkipped = false;
                    var qcTestRecordMgr = new QCTestRecordMgr();
                    foreach (var id in ids)
                    {
                        int recordID = 1;
                        // Non-numeric entries, including the empty one produced by a trailing '~',
                        // are skipped without an entry in the result, so the returned list can be
                        // shorter than the ID list.
                        bool processed = int.TryParse(id, out recordID);

                        if (processed)
                        {
                            var data = new ActionResponseData();

                            // load test data
                            var qcTestRecord = qcTestRecordMgr.LoadByPKID(recordID);
                            // A record still in the LIS-not-sent state is sent with
                            // resendIfSkipped false; any other transfer status passes true. The
                            // flag is set on every record, so no value carries over from the
                            // previous one.
                            if (qcTestRecord.TransferStatus == TestRecordConstants.TestTransferStatus_LISNotSent)
                            {
                                resendIfSkipped = false;
                            }
                            else
                            {
                                resendIfSkipped = true;
                            }

                            qcTestRecordMgr.ManualSendQCTestToLIS((long)recordID, comment, resendIfSkipped);

                            // The record is reloaded after the send so that TransferStatus and
                            // TransferMsg below show the result of this send, not the state before
                            // it.
                            var testRecordDDO = qcTestRecordMgr.LoadQCRecordDetail(recordID);

                            var testRecordConverter = new QCTestConverter();
                            data.TestRecordDTO = testRecordConverter.DDO2QCTestDetailDTO(testRecordDDO);

                            var testRecordMgr = new TestRecordMgr();
                            string deviceModelName = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID);
                            string deviceModelType;
                            if (testRecordDDO.TestTypeName == "EQC")
                                deviceModelType = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID)
                                    + "/" + testRecordDDO.TestTypeName;
                            else
                                deviceModelType = testRecordMgr.GetDeviceModelName(testRecordDDO.DeviceModelPKID);
                            var detailTabs = QCRecordDetailTabConfig.LookupTestDetailsTabByDeviceModelType(deviceModelType);
                            data.TestRecordDTO.DetailTabsList.DeviceModelType = deviceModelName;
                            data.TestRecordDTO.DetailTabsList.DetailTabs = detailTabs;

                            var recordDetailViewFacade = new TestRecordDetailViewFacade<QCTestRecordDDO>();
                            var testRecordDetailViewDTO = recordDetailViewFacade.GetViewConfigDTO(testRecordDDO);
                            data.TestRecordDTO.DetailViewDTO = testRecordDetailViewDTO;

                            if (deviceModelName == "i-STAT500")
                            {
                                var testRecordExtraDataViewFacade = new TestRecordExtraDataViewFacade<QCTestRecordDDO>();
                                var extraDataViewDTO = testRecordExtraDataViewFacade.GetViewConfigDTO(testRecordDDO);
                                data.TestRecordDTO.ExtraDataViewDTO = extraDataViewDTO;
                            }

                            //load note view config and data
                            if (deviceModelName == "i-STAT500" && testRecordDDO.TestTypeName != "EQC")
                            {
                                var testRecordNoteViewFacade = new TestRecordSTATNotesViewFacade<QCTestRecordDDO>();
                                var testRecordNoteViewDTO = testRecordNoteViewFacade.GetViewConfigDTO(testRecordDDO);
                                data.TestRecordDTO.STATNotesViewDTO = testRecordNoteViewDTO;
                            }
                            //LIS Warning
                            var lisStatus = new LISStatusData();
                            lisStatus.TestRecordID = (int)testRecordDDO.ID;
                            lisStatus.SentToLIS = testRecordDDO.TransferStatus;
                            lisStatus.Msg = testRecordDDO.TransferMsg;
                            data.LISStatus = lisStatus;
                            dataList.Add(data);
                        }
                    }
                }
                // Data is always a list, and it is empty when no ID parsed.
                response.Data = dataList;
            }, status);

            return status;
        }
    }
}
