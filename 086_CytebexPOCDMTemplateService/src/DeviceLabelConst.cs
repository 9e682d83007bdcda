/*
 * Holds device-related display text. Each public static field is set to what GlobalMgr.Localize
 * returns for a key when the class is first initialized. Callers read the fields directly, and the
 * class has no instance state and no methods beyond an empty constructor.
 */
using System;

using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.TemplateService
{
    public class DeviceLabelConst
    {
        /// <summary>
        /// The public constructor sets nothing, since every member is static. Creating an instance
        /// gives access to nothing that isn't already reachable through the class name.
        /// </summary>
        public DeviceLabelConst()
        {
        }

        public static String DeviceName = GlobalMgr.Localize("DeviceName");
        public static String DeviceModel = GlobalMgr.Localize("DeviceModel");
        public static String DeviceHostName = GlobalMgr.Localize("DeviceHostName");
        public static String DeviceLocation = GlobalMgr.Localize("DeviceLocation");
        public static String DeviceSerialNo = GlobalMgr.Localize("DeviceSerialNo");
        public static String ReportingType = GlobalMgr.Localize("ReportingType");

        public static String ToNone = GlobalMgr.Localize("ToNone");
        public static String MarkedForRepair = GlobalMgr.Localize("MarkedForRepair");
        public static String UnMarkedForRepair = GlobalMgr.Localize("UnMarkedForRepair");
        
        public static String Msg_UnassignedLocDetail = GlobalMgr.Localize("Msg_UnassignedLocDetail");
        public static String Msg_UnableToCreateDataProcessingActivity = GlobalMgr.Localize("Msg_UnableToCreateDataProcessingActivity");
        
        /// <summary>
        /// Comment and Location use the same keys as fields in DMSysLabelConstants. Each class
        /// calls Localize separately when it is initialized, so the two fields are separate values.
        /// </summary>
        public static String Comment = GlobalMgr.Localize("Comment");
        public static String DeviceMaintenance = GlobalMgr.Localize("DeviceMaintenance");
        public static String DeviceInProduction = GlobalMgr.Localize("DeviceInProduction");
        public static String Name = GlobalMgr.Localize("Name");
        public static String Model = GlobalMgr.Localize("Model");
        public static String IPAddress = GlobalMgr.Localize("IPAddress");
        public static String Location = GlobalMgr.Localize("Location");
        public static String AssignLocation = GlobalMgr.Localize("AssignLocation");
        public static String TestCount = GlobalMgr.Localize("TestCount");
        public static String LastDownloadLocation = GlobalMgr.Localize("LastDownloadLocation");
        public static String PatientUpdateTime = GlobalMgr.Localize("PatientUpdateTime");
        public static String OperatorUpdateTime = GlobalMgr.Localize("OperatorUpdateTime");
        public static String ReagentLotUpdateTime = GlobalMgr.Localize("ReagentLotUpdateTime");
        public static String Msg_UnsupportedCommandOrFailedToLoadData = GlobalMgr.Localize("Msg_UnsupportedCommandOrFailedToLoadData");
        public static String Msg_AssignedLocationSuccessfully = GlobalMgr.Localize("Msg_AssignedLocationSuccessfully");
        public static String Msg_ConnectivityAlertAcknowledgedSuccessfully = GlobalMgr.Localize("Msg_ConnectivityAlertAcknowledgedSuccessfully");

        /// <summary>
        /// Description and Comments (plural) are separate keys from the Comment field above, so
        /// each can carry its own text.
        /// </summary>
        public static String Description = GlobalMgr.Localize("Description");
        public static String Comments = GlobalMgr.Localize("Comments");

        /// <summary>
        /// Enabled and Disabled are plain localized words. Nothing here maps a boolean to them, so
        /// callers choose which field to read.
        /// </summary>
        public static String Enabled = GlobalMgr.Localize("Enabled");
        public static String Disabled = GlobalMgr.Localize("Disabled");

        public static String NoDownloadingActivity = GlobalMgr.Localize("NoDownloadingActivity");
    }
}
