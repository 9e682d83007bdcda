/*
 * Supplies inventory screen labels and messages, each a public static string set from
 * GlobalMgr.Localize with a fixed resource key. All initializers run once, top to bottom, when the
 * class is first used. A Localize call that throws here surfaces as a TypeInitializationException
 * on first access, and every field of the class then stays unusable for the rest of the process.
 */
using Cytebex.POC.DM.GlobalServerManagement;


namespace Cytebex.POC.DM.TemplateService
{
    public class InventoryLabelConstants
    {
        /// <summary>
        /// These fields are not readonly, so any code can assign a new string to one of them. Every
        /// later reader in the process then sees that change.
        /// </summary>
        public static string Daily = GlobalMgr.Localize("Daily");
        public static string ExpirationDate = GlobalMgr.Localize("ExpirationDate");
        public static string InServiceDate = GlobalMgr.Localize("InServiceDate");
        public static string ReceivingDate = GlobalMgr.Localize("ReceivingDate");
        public static string ReceivingLocation = GlobalMgr.Localize("ReceivingLocation");
        public static string ReceiverName = GlobalMgr.Localize("ReceiverName");
        public static string ReceivedQuantity = GlobalMgr.Localize("ReceivedQuantity");
        public static string DisposedQuantity = GlobalMgr.Localize("DisposedQuantity");
        public static string CartridgeType = GlobalMgr.Localize("CartridgeType");
        /// <summary>
        /// Each key literal must match its resource entry character for character, spelling
        /// included. The field name plays no part in the lookup.
        /// </summary>
        public static string InventoryWarningLevel = GlobalMgr.Localize("InventoryWarningLevel");
        public static string Received = GlobalMgr.Localize("Received");
        public static string Consumed = GlobalMgr.Localize("Consumed");
        public static string Disposed = GlobalMgr.Localize("Disposed");
        public static string Remaining = GlobalMgr.Localize("Remaining");
        public static string LotNo = GlobalMgr.Localize("LotNo");
        public static string ManufactureExpirationDate = GlobalMgr.Localize("ManufactureExpirationDate");
        public static string RoomTemperatureExpirationDate = GlobalMgr.Localize("RoomTemperatureExpirationDate");
        public static string Manufacturer = GlobalMgr.Localize("Manufacturer");
        public static string AcceptanceStatus = GlobalMgr.Localize("AcceptanceStatus");
        public static string AssignedFacility = GlobalMgr.Localize("AssignedFacility");
        public static string Replicate = GlobalMgr.Localize("Replicate");
        public static string LotReceiptDate = GlobalMgr.Localize("LotReceiptDate");
        public static string Location = GlobalMgr.Localize("Location");
        public static string Receiver = GlobalMgr.Localize("Receiver");
        public static string TemperatureMonitor = GlobalMgr.Localize("TemperatureMonitor");
        public static string Comment = GlobalMgr.Localize("Comment");
        /// <summary>
        /// These are six range labels, a min and a max for each of low, normal and high. Each one
        /// has its own key, so changing the translation of one bound does not affect the others.
        /// </summary>
        public static string LowMin = GlobalMgr.Localize("LowMin");
        public static string LowMax = GlobalMgr.Localize("LowMax");
        public static string NormalMin = GlobalMgr.Localize("NormalMin");
        public static string NormalMax = GlobalMgr.Localize("NormalMax");
        public static string HighMin = GlobalMgr.Localize("HighMin");
        public static string HighMax = GlobalMgr.Localize("HighMax");
        public static string AcceptedTime = GlobalMgr.Localize("AcceptedTime");
        public static string InitialQCCriteriaCompletedTime = GlobalMgr.Localize("InitialQCCriteriaCompletedTime");
        public static string LastQCCompletedTime = GlobalMgr.Localize("LastQCCompletedTime");
        public static string QCDueTime = GlobalMgr.Localize("QCDueTime");
        public static string NotConfigured = GlobalMgr.Localize("NotConfigured");
        public static string QCCreditWindow = GlobalMgr.Localize("QCCreditWindow");
        public static string RequireTemperatureMonitorPass = GlobalMgr.Localize("RequireTemperatureMonitorPass");
        /// <summary>
        /// Yes and No are looked up once like the rest, so the text shown for a flag is whatever
        /// Localize returned at initialization.
        /// </summary>
        public static string Yes = GlobalMgr.Localize("Yes");
        public static string No = GlobalMgr.Localize("No");
        public static string AfterCompleteInitialRequirement= GlobalMgr.Localize("AfterCompleteInitialRequirement");
        public static string QCWarning = GlobalMgr.Localize("QCWarning");
        public static string QCFrequency = GlobalMgr.Localize("QCFrequency");
        public static string TestingDueTime = GlobalMgr.Localize("TestingDueTime");
        public static string GracePeriod = GlobalMgr.Localize("GracePeriod");
        public static string LotQCTrackingStatus = GlobalMgr.Localize("LotQCTrackingStatus");
        public static string Pass = GlobalMgr.Localize("Pass");
        public static string Fail = GlobalMgr.Localize("Fail");
        public static string ConfiguredIntialSetup = GlobalMgr.Localize("ConfiguredIntialSetup");
        public static string ConfiguredPeriodicSetup = GlobalMgr.Localize("ConfiguredPeriodicSetup");
        public static string Every = GlobalMgr.Localize("Every");
        public static string LotNumber = GlobalMgr.Localize("LotNumber");
        /// <summary>
        /// From here on, several names drop or add words compared with their keys. For example,
        /// CartridgeTypeDetailsTab_Label reads key CartridgeTypeDetailsTab and AuditTrailTab_Label
        /// reads AuditTrail. To find the resource, search by key, not by field name.
        /// </summary>
        public static string CartridgeTypeDetailsTab_Label =  GlobalMgr.Localize("CartridgeTypeDetailsTab");
        public static string AuditTrailTab_Label = GlobalMgr.Localize("AuditTrail");
        public static string InventoryCartridgejqGrid = GlobalMgr.Localize("InventoryCartridgejqGrid");
        /// <summary>
        /// The RCMTrackStatus_ prefix exists only in the field names. The keys are RMTempExpQCOnly
        /// and ManufExpired.
        /// </summary>
        public static string RCMTrackStatus_RMTempExpQCOnly = GlobalMgr.Localize("RMTempExpQCOnly");
        public static string RCMTrackStatus_ManufExpired = GlobalMgr.Localize("ManufExpired");

        /// <summary>
        /// Message and action texts follow. Like the labels above, they are fetched at type
        /// initialization, not when the message is shown.
        /// </summary>
        public static string Msg_LotSuccessfullyDeleted=GlobalMgr.Localize("Msg_LotSuccessfullyDeleted");
        public static string Msg_InUseLotCannotDelete=GlobalMgr.Localize("Msg_InUseLotCannotDelete");
        public static string DeleteAssignedFacility = GlobalMgr.Localize("DeleteAssignedFacility");
        public static string AddAssignedFacility = GlobalMgr.Localize("AddAssignedFacility");



    }
}
