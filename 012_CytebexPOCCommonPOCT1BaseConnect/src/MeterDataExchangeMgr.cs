/*
 * Static helpers that each create a new DeviceManager: one looks up a device from a
 * caret-separated device ID, one forwards an upload-event update by topic, and one saves device
 * events under the context's device ID.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using Cytebex.POC.DM.DeviceManagement;
    using Cytebex.POC.Framework;
    using System;
    using System.Collections.Generic;


    public class MeterDataExchangeMgr
    {
        private static string modelAccuChek2ReceivedName = "ACCU-CHEK Inform II"; //data model name send from device.
        private static string modelAccuChek2ConvertedName = "ACCU-CHEK2";

        public static DeviceInputDTO GetDevice(string deviceID, string modelName, string deviceSN, out string errorNote)
        {
            char[] charSeparators = new char[] { '^' };
            DeviceManager deviceManager = new DeviceManager();
            // Needs at least three '^' fields: index 1 is the model and index 2 the serial, so
            // "X^M^123" yields model M and serial 123; fewer fields throw
            // IndexOutOfRangeException.
            string[] devStrArray = deviceID.Split(charSeparators);
            string deviceModelName = devStrArray[1];
            // One received model name is mapped to its converted name; any other model is used as
            // received.
            if (modelAccuChek2ReceivedName == devStrArray[1])
                deviceModelName = modelAccuChek2ConvertedName;

            // The passed serial is replaced by the parsed one; it is a plain parameter, so the
            // caller's value is unchanged.
            deviceSN = devStrArray[2];

            DeviceInputDTO deviceDTO = deviceManager.GetDFDeviceBySerialNo(deviceModelName, deviceSN, out errorNote);

            return deviceDTO;
        }


        #region used-to-be-in-devMsgMgr
        /// <summary>
        /// To update the device using this. 
        /// </summary>
        /// <param name="deviceContext"></param>
        /// <param name="uploadTopicName"></param>
        /// <param name="errorNote"></param>
        /// <returns></returns>
        public static bool UpdateUploadEventDTT(CommonDeviceContext deviceContext, string uploadTopicName, out string errorNote)
        {
            // The out parameter must be assigned; the DeviceManager call then overwrites it.
            errorNote = "";
            DeviceManager device = new DeviceManager();
            bool retVal = device.UpdateUploadEventDTT(deviceContext, uploadTopicName, out errorNote);

            return retVal;
        }

        public static bool SaveDeviceEvents(CommonDeviceContext deviceContext, List<DeviceEventDTO> deviceEvents, out string errorNote)
        {
            errorNote = "";
            DeviceManager device = new DeviceManager();

            // deviceContext and its Device must be non-null.
            bool retVal = device.PersistDeviceEvents(deviceEvents, deviceContext.Device.ID, out errorNote);

            return retVal;
        }
        #endregion
    }
}
