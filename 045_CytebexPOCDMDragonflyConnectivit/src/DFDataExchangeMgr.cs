/*
 * Static entry points that a connection session calls to read and write device data, each
 * delegating to a new DeviceManager or to a data-source class. The write methods report failure as
 * a false return with an out errorNote. The two save-results methods share one path: stamp every
 * record with a copy of the session's device details, serialize the whole list through PersistMgr,
 * and only on success record the device's last download time. Only those two catch exceptions; the
 * other methods pass through whatever their delegate returns or throws.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// the exchange interface between the connector and DM common logic
    /// </summary>
    public class DFDataExchangeMgr
    {
        /// <summary>
        /// Looks up the device by serial number through a fresh DeviceManager; the returned object
        /// and the note both come straight from that lookup.
        /// </summary>
        public static DeviceInputDTO GetDevice(string deviceSN, out string errorNote)
        {
            errorNote = "";

            DeviceManager deviceManager = new DeviceManager();
            // Because errorNote is passed as an out argument here, whatever GetDFDeviceBySerialNo
            // writes replaces the empty value set above.
            var device = deviceManager.GetDFDeviceBySerialNo(deviceSN, out errorNote);

            return device; 
        }

        /// <summary>
        /// Update Upload timestamp in DF_EVENTS table
        /// </summary>
        /// <param name="deviceContext"></param>
        /// <param name="uploadTopicName"></param>
        /// <param name="errorNote"></param>
        /// <returns></returns>
        public static bool UpdateUploadEventDTT(DeviceContextDTO deviceContext, string uploadTopicName, out string errorNote)
        {
            errorNote = "";

            DeviceManager deviceManager = new DeviceManager();
            // The topic name and context pass through unchanged, and the manager's bool and note
            // become this method's result.
            bool isSuccess = deviceManager.UpdateUploadEventDTT(deviceContext, uploadTopicName, out errorNote);

            return isSuccess;
        }

         
        /// <summary>
        /// Save DF_Events message
        /// </summary>
        /// <param name="deviceContext"></param>
        /// <param name="deviceEvents"></param>
        /// <param name="errorNote"></param>
        /// <returns></returns>
        public static bool SaveDeviceEvents(DeviceContextDTO deviceContext, List<DeviceEventDTO> deviceEvents, out string errorNote)
        {
            errorNote = "";

            DeviceManager deviceManager = new DeviceManager();

            // Events are stored under the session device's database ID, so deviceContext.Device
            // must be set before calling; nothing else from the context is used.
            bool result = deviceManager.PersistDeviceEvents(deviceEvents, deviceContext.Device.ID, out errorNote);

            return result;
        }

        /// <summary>
        /// Save blood test results to serialized files
        /// </summary>
        /// <param name="context"></param>
        /// <param name="testResults"></param>
        /// <param name="errorNote"></param>
        /// <returns></returns>
        public static bool SavePatientTestResults(DeviceContextDTO context, List<DFPatientTestInputDTO> testResults, out string errorNote)
        {
            errorNote = string.Empty;
            // With an empty list the loop does nothing and the empty list still goes to
            // SerializeInputDTO, whose result decides whether the download time is updated.
            bool retVal = true;

            try
            {
                foreach (DFPatientTestInputDTO testRecord in testResults)
                {
                    // The as cast stores the session device only when it is a DragonFlyDeviceDTO;
                    // for any other device type this property is set to null.
                    testRecord.DragonflyDeviceDTO = context.Device as DragonFlyDeviceDTO;
                    // device information
                    DeviceInputDTO device = new DeviceInputDTO(context.Device.ModelName, context.Device.SerialID);
                    // A new DeviceInputDTO is built for each record from the context's device
                    // fields, so records never share one device instance.
                    device.DeviceName = context.Device.DeviceName;
                    device.ID = context.Device.ID;
                    device.DeviceModelPKID = context.Device.DeviceModelPKID;
                    device.LocationPKID = context.Device.LocationPKID;
                    device.DeptPKID = context.Device.DeptPKID;
                    device.FacilityPKID = context.Device.FacilityPKID;
                    device.RemoteIPAddress = context.Device.RemoteIPAddress;

                    testRecord.DeviceDTO = device;
                }
                // The whole list is serialized in one call, and its out note replaces errorNote.
                retVal = Cytebex.POC.DM.TestResultsManagement.PersistMgr.SerializeInputDTO<DFPatientTestInputDTO>(testResults, out errorNote);

                if (retVal)
                {
                    // The download time is the current local time with offset, recorded only after
                    // serialization succeeds; if this update fails the method returns false with
                    // that note even though the results were already serialized.
                    retVal = _UpdateDeviceLastDownloadTime(context, System.DateTimeOffset.Now, out errorNote);
                }
            }
            catch (Exception exc)
            {
                retVal = false;
                // Any exception, including one from a null context or device, becomes a false
                // return with the message and stack trace joined into errorNote.
                errorNote = string.Format("{0} StackTrace:{1}", exc.Message, exc.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// Save QC test results to serialized files
        /// </summary>
        /// <param name="context"></param>
        /// <param name="qcResults"></param>
        /// <param name="errorNote"></param>
        /// <returns></returns>
        public static bool SaveQCTestResults(DeviceContextDTO context, List<DFQCTestInputDTO> qcResults, out string errorNote)
        {
            errorNote = string.Empty;
            bool retVal = true;

            try
            {
                // Same steps as the patient path, applied to QC records: stamp device details,
                // serialize, then update the last download time.
                foreach (DFQCTestInputDTO testRecord in qcResults)
                {
                    testRecord.DragonflyDeviceDTO = context.Device as DragonFlyDeviceDTO;
                    // device information
                    DeviceInputDTO device = new DeviceInputDTO(context.Device.ModelName, context.Device.SerialID);
                    device.DeviceName = context.Device.DeviceName;
                    device.ID = context.Device.ID;
                    device.DeviceModelPKID = context.Device.DeviceModelPKID;
                    device.LocationPKID = context.Device.LocationPKID;
                    device.DeptPKID = context.Device.DeptPKID;
                    device.FacilityPKID = context.Device.FacilityPKID;
                    device.RemoteIPAddress = context.Device.RemoteIPAddress;

                    testRecord.DeviceDTO = device;
                }
                retVal = Cytebex.POC.DM.TestResultsManagement.PersistMgr.SerializeInputDTO<DFQCTestInputDTO>(qcResults, out errorNote);

                if (retVal)
                {
                    retVal = _UpdateDeviceLastDownloadTime(context, System.DateTimeOffset.Now, out errorNote);
                }
            }
            catch (Exception exc)
            {
                retVal = false;
                errorNote = string.Format("{0} StackTrace:{1}", exc.Message, exc.StackTrace);
            }

            return retVal;
        }


        /// <summary>
        /// get operator list from database.
        /// </summary>
        /// <param name="isFull"></param>
        /// <returns></returns>
        public static OperatorDownloadOutputDTO GetOperatorList(bool isFull, DeviceContextDTO deviceContext)
        {
            // Delegates straight to OperatorDS with the full-list flag and context unchanged;
            // exceptions are not caught here.
            return OperatorDS.GetOperatorData(isFull, deviceContext);
        }

        public static PatientDownloadOutputDTO GetPatientList(bool isFull, DeviceContextDTO deviceContext)
        {
            // Same pass-through as the operator list, using PatientDS.
            return PatientDS.GetPatientList(isFull, deviceContext);
        }

        public static ReagentDownloadOutputDTO GetReagentLotList(DeviceContextDTO deviceContext)
        { 
            // Takes no full-list flag; only the session context goes to ReagentLotDS.
            return ReagentLotDS.GetReagentLotList(deviceContext);
        }

        public static bool SaveDFEList(List<DFEEntryDTO> dfeList, long deviceModelID, out string errorNote)
        {
            // The DFE entries are saved against a device model ID rather than a session context.
            return OperatorDS.SaveDFEList(dfeList, deviceModelID, out errorNote);
        }

        private static bool _UpdateDeviceLastDownloadTime(DeviceContextDTO deviceContext, DateTimeOffset downloadTime, out string errorNote)
        {
            errorNote = string.Empty;

            DeviceManager dm = new DeviceManager();

            // Shared by both save-results methods; the new DeviceManager's note becomes errorNote.
            return dm.UpdateDeviceLastDownloadTime(deviceContext, downloadTime, out errorNote);
        }
    }
}
