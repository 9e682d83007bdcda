/*
 * Carries data between the device connector and the data-management back end for one device. The
 * result methods stamp each patient or QC result with a device DTO copied field by field from the
 * context, relabel its test time as local, serialize the whole list through the persister manager
 * and, only when that succeeds, record now as the device's last download time. The list getters
 * pass the full-download flag and device context straight to static data-source classes, and
 * device events go to DeviceManager.
 */
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.CysaVex
{
    public class TelvimexDataExchangeMgr : IDataExchangeMgr
    {
        public bool SaveDeviceStatus(CommonDeviceContext deviceContext, out string errorNote)
        {
            bool isSuccess = false;
            errorNote = "";
            return isSuccess;
        }

        public bool UpdateUploadEventDTT(CommonDeviceContext deviceContext, string uploadTopicName, out string errorNote)
        {
            bool isSuccess = false;
            errorNote = "";
            return isSuccess;
        }

        public bool SaveDeviceEvents(CommonDeviceContext deviceContext, List<DeviceEventDTO> deviceEvents, out string errorNote)
        {
            errorNote = "";
            DeviceManager objDeviceManager = new DeviceManager();
            // There is no exception handling here, unlike the result methods, so anything
            // PersistDeviceEvents throws reaches the caller.
            bool isSuccess = objDeviceManager.PersistDeviceEvents(deviceEvents, deviceContext.Device.ID, out errorNote);
            return isSuccess;
        }
        public bool SavePatientTestResults(CommonDeviceContext context, System.Collections.Generic.List<CommonPatientResultInputDTO> testResults, out string errorNote)
        {
            errorNote = string.Empty;
            bool isSuccess = true;
            try
            {
                // The loop changes the caller's DTOs in place before serializing, so the caller
                // sees the new device DTO and test time afterwards.
                foreach (CommonPatientResultInputDTO testResult in testResults)
                {
                    testResult.DeviceDTO = context.Device;
                    DeviceInputDTO deviceInputDto = new DeviceInputDTO(context.Device.ModelName, context.Device.SerialID);
                    deviceInputDto.DeviceName = context.Device.DeviceName;
                    deviceInputDto.ID = context.Device.ID;
                    deviceInputDto.DeviceModelPKID = context.Device.DeviceModelPKID;
                    deviceInputDto.LocationPKID = context.Device.LocationPKID;
                    deviceInputDto.DeptPKID = context.Device.DeptPKID;
                    deviceInputDto.FacilityPKID = context.Device.FacilityPKID;
                    deviceInputDto.RemoteIPAddress = context.Device.RemoteIPAddress;
                    // A fresh DeviceInputDTO built from the context's device fields is stored, so
                    // each result carries its own copy of name, IDs, location, department,
                    // facility and remote address.
                    testResult.DeviceDTO = deviceInputDto;
                    // Taking .DateTime drops the offset and SpecifyKind(Local) makes the
                    // assignment back convert with the server's local offset. Example: 10:00
                    // +02:00 on a server in a +00:00 zone becomes 10:00 +00:00, keeping the clock
                    // time and replacing the offset.
                    DateTime testTime = testResult.TestTime.DateTime;
                    testTime = DateTime.SpecifyKind(testTime, DateTimeKind.Local);
                    testResult.TestTime = testTime;
                }
                // The whole list is serialized in one call; only on success is the last download
                // time set to now, and that update's result becomes the method's result.
                isSuccess = AccuChekPersisterMgr.SerializeInputDTO<CommonPatientResultInputDTO>(testResults, out errorNote);
                if (isSuccess) {
                    DeviceManager objDeviceManager = new DeviceManager();
                    isSuccess = objDeviceManager.UpdateDeviceLastDownloadTime(context, DateTimeOffset.Now, out errorNote); 
                }
            }
            catch (Exception ex)
            {
                // Any exception from stamping, serializing or the update turns into false, with
                // the message and stack trace in errorNote.
                isSuccess = false;
                errorNote = string.Format("{0} StackTrace:{1}", ex.Message, ex.StackTrace);
            }
            return isSuccess;
        }
        public bool SaveQCTestResults(CommonDeviceContext context, System.Collections.Generic.List<CommonQCResultInputDTO> qcResults, out string errorNote)
        {
            errorNote = string.Empty;
            bool isSuccess = true;
            try
            {
                // Same steps as SavePatientTestResults applied to QC results: device DTO copy,
                // local relabelling of the test time, one serialization and, on success, the last
                // download time update.
                foreach (CommonQCResultInputDTO QCResult in qcResults)
                {
                    QCResult.DeviceDTO = context.Device;
                    DeviceInputDTO deviceInputDto = new DeviceInputDTO(context.Device.ModelName, context.Device.SerialID);
                    deviceInputDto.DeviceName = context.Device.DeviceName;
                    deviceInputDto.ID = context.Device.ID;
                    deviceInputDto.DeviceModelPKID = context.Device.DeviceModelPKID;
                    deviceInputDto.LocationPKID = context.Device.LocationPKID;
                    deviceInputDto.DeptPKID = context.Device.DeptPKID;
                    deviceInputDto.FacilityPKID = context.Device.FacilityPKID;
                    deviceInputDto.RemoteIPAddress = context.Device.RemoteIPAddress;
                    QCResult.DeviceDTO = deviceInputDto;
                    DateTime qcTime = QCResult.TestTime.DateTime;
                    qcTime = DateTime.SpecifyKind(qcTime, DateTimeKind.Local);
                    QCResult.TestTime = qcTime;
                }
                isSuccess = AccuChekPersisterMgr.SerializeInputDTO<CommonQCResultInputDTO>(qcResults, out errorNote);
                if (isSuccess) {
                    DeviceManager objDeviceManager = new DeviceManager();
                    isSuccess = objDeviceManager.UpdateDeviceLastDownloadTime(context, DateTimeOffset.Now, out errorNote); 
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                errorNote = string.Format("{0} StackTrace:{1}", ex.Message, ex.StackTrace);
            }
            return isSuccess;
        }
        /// <summary>
        /// The flag and context pass through unchanged; for the comment list,
        /// MeterCannedCommentListState computes the flag before calling.
        /// </summary>
        public OperatorDownloadOutputDTO GetOperatorList(bool isFull, CommonDeviceContext deviceContext)
        {
            return OperatorDS.GetOperatorData(isFull, deviceContext);
        }
        public PatientDownloadOutputDTO GetPatientList(bool isFull, CommonDeviceContext deviceContext)
        {
            return PatientDS.GetPatientList(isFull, deviceContext);
        }
        public ReagentDownloadOutputDTO GetReagentLotList(bool isFull, CommonDeviceContext deviceContext)
        {
            return ReagentLotDS.GetReagentLotList(isFull, deviceContext);
        }
        public MeterCannedCommentDownloadOutputDTO GetMeterCannedCommentList(bool isFull, CommonDeviceContext deviceContext)
        {
            return MeterCannedCommentDS.GetMeterCannedCommentList(isFull, deviceContext);
        }
        public MeterConfigDownloadOutputDTO GetMeterConfigList(CommonDeviceContext deviceContext)
        {
            return null;
        }
    }
}
