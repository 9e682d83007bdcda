/*
 * Collects the label keys that the user-control UI looks up, plus Localize, which turns a key into
 * display text through GlobalMgr.Localize. When nothing comes back, Localize falls back to the key
 * itself. Callers pass a field's string value, as in
 * UILabelDef.Localize(UILabelDef.OperatorDetails), and get either the translated text or the raw
 * key. No field is read-only or constant, so any assignment changes the key for every caller that
 * reads the field afterwards.
 */
using Cytebex.POC.DM.GlobalServerManagement;

namespace Cytebex.POC.DM.UserControlService
{

  /// <summary>
  /// Declares no instance members; everything is used through the type name.
  /// </summary>
  public class UILabelDef
  {
    /// <summary>
    /// The string value, not the field name, is what reaches GlobalMgr, and most values match their
    /// names.
    /// </summary>
    public static string Select = "select";
    public static string Patient = "Patient";
    public static string Operator = "Operator";
    public static string QC = "QC";
    public static string InformationSystem = "InformationSystem";

    public static string InvalidPatientID = "InvalidPatientID";
    public static string OutOfRangeTest = "OutOfRangeTest";
    public static string RepeatedTest = "RepeatedTest";
    /// <summary>
    /// FailedQC sends the key FailedQCs, because lookups use the string value rather than the field
    /// name.
    /// </summary>
    public static string FailedQC = "FailedQCs";

    /// <summary>
    /// Due and Expired, together with Certified below, are the status words that _GetCertificate
    /// writes into the certification grid. Due is wrapped in an orange font tag and Expired in a
    /// red one.
    /// </summary>
    public static string OperatorStatus = "OperatorStatus";
    public static string Due = "Due";
    public static string Expired = "Expired";
    public static string CertificationDue = "CertificationDue";
    public static string OperatorCertificationDue = "OperatorCertificationDue";

    /// <summary>
    /// DeviceModel, Cartridge, StartDate, ExpirationDate and Status head the five certification
    /// grid columns, in that order.
    /// </summary>
    public static string DeviceModel = "DeviceModel";
    public static string DeviceStatus = "DeviceModel";
    public static string Cartridge = "Cartridge";
    public static string Panel = "Panel";
    public static string StartDate = "StartDate";
    public static string ExpirationDate = "ExpirationDate";
    public static string RecertificationDate = "RecertificationDate";
    public static string OriginalCertificationDate = "OriginalCertificationDate";
    public static string Status = "Status";
    public static string Active = "Active";
    public static string Inactive = "Inactive";

    public static string Certification = "Certification";

    /// <summary>
    /// Comment and Comments are separate keys, so the singular and the plural are translated
    /// independently.
    /// </summary>
    public static string Comment = "Comment";
    public static string Comments = "Comments";
    public static string AddComment = "AddComment";
    public static string AddCommentHere = "AddCommentHere";
    public static string History = "History";
    public static string Details = "Details";

    public static string CertificationExpired = "CertificationExpired";
    public static string OperatorCertificationExpired = "OperatorCertificationExpired";

    /// <summary>
    /// Notsupportedalerttype and Noinfoavailable use this exact spelling as their keys, so their
    /// translations must be stored under those strings.
    /// </summary>
    public static string Notsupportedalerttype = "Notsupportedalerttype";
    public static string Noinfoavailable = "Noinfoavailable";

    /// <summary>
    /// Name, ID, Role, Manager, Home, HomeLocation and Lockout label the operator detail rows.
    /// _GetOperatorInfo joins Operator with Name or ID, and Home with HomeLocation, using a space
    /// and a trailing colon.
    /// </summary>
    public static string Name = "Name";
    public static string MeterComm = "MeterComm";
    public static string Model = "Model";
    public static string SerialNumber = "SerialNumber";
    public static string DeviceHostName = "DeviceHostName";
    public static string Location = "Location";
    public static string HomeLocation = "HomeLocation";
    public static string SWVersion = "SWVersion";
    public static string SWUpdate = "SWUpdate";
    public static string TestCount = "TestCount";
    public static string LastOperatorDownloadTime = "LastOperatorDownloadTime";
    public static string LastPatientDownloadTime = "LastPatientDownloadTime";
    public static string ID = "ID";
    public static string Manager = "Manager";
    public static string Role = "Role";
    public static string Home = "Home";
    public static string Lockout = "Lockout";
    /// <summary>
    /// Yes and No are the only two values the Lockout row can show.
    /// </summary>
    public static string Yes = "Yes";
    public static string No = "No";
    public static string AlertCount = "AlertCount";
    public static string Count = "Count";

     /// <summary>
     /// UserInfo and AlertsInfo send UserInformation and AlertsList as their keys, so any
     /// translation must be registered under those strings.
     /// </summary>
     public static string UserInfo = "UserInformation";
     public static string AlertsInfo = "AlertsList";
     public static string Function = "Function";
     public static string UserDefineAlerts = "UserDefineAlerts";
     public static string iSTATAlinityCartridgeLots = "iSTATAlinityCartridgeLots";
     public static string WorkPhone = "WorkPhone";
     public static string LastRunQCTime = "LastRunQCTime";
     public static string DeviceDownloadedIn24Hours = "DeviceDownloadedIn24Hours";

     public static string  Fail = "Fail";
     public static string  NotSent = "NotSent";
     public static string  Sent = "Sent";
     public static string  Resent = "Resent";
     /// <summary>
     /// OperatorDetails and CertificationStatus are the headings above the two sections of the
     /// operator modal.
     /// </summary>
     public static string OperatorDetails = "OperatorDetails";
     public static string CertificationStatus = "CertificationStatus";
     public static string ListView = "ListView";
     public static string TestTime = "TestTime";
     public static string ControlLot = "ControlLot";
     public static string ControlLevel = "ControlLevel";
     public static string Expiration = "Expiration";
     public static string InformationSystemName = "InformationSystemName";
     public static string ConnectionStatus = "ConnectionStatus";
     public static string Disconnected = "Disconnected";
     public static string InformationSystemServices = "InformationSystemServices";
     public static string ConnectorName = "ConnectorName";
     public static string ReportedStatus = "ReportedStatus";
     public static string Type = "Type";
     public static string DeviceDetails = "DeviceDetails";
     public static string Operational = "Operational";
     public static string LastDownloadTime = "LastDownloadTime";
     public static string LastDownloadLocation = "LastDownloadLocation";
     public static string OutOfRange = "OutOfRange";
     public static string Tests = "Tests";
     public static string Failed = "Failed";
     public static string QCs = "QCs";
     public static string Repeat = "Repeat";
     public static string Alerts = "Alerts";
     public static string Invalid = "Invalid";
     public static string PatientIDs = "PatientIDs";
     public static string InfoSys = "InfoSys";
     public static string UserDefined = "UserDefined";
     public static string AlertNext = "AlertNext";
     public static string AlertPrevious = "AlertPrevious";
     public static string AlertSave = "AlertSave";
     public static string Aknowledge = "Acknowledge";
     public static string SendtoLIS = "SendtoLIS";
     public static string Device = "Device";
     public static string Viewby = "Viewby";
     public static string NextButton = "NextButton";
     public static string PreviousButton = "PreviousButton";
     public static string Save = "Save";
     public static string DeviceAlerts = "DeviceAlerts";
     public static string AlertType = "AlertType";
     public static string Action = "Action";
     public static string Detail = "Detail";
     public static string Available = "Available";
     public static string SerialNo = "SerialNo";
     public static string NotConnected = "NotConnected";
     public static string NotDownloaded = "NotDownloaded";
     public static string ConnectivityAlert = "ConnectivityAlert";
     public static string Error = "Error";
     public static string Locked = "Locked";
     public static string Unassigned = "Unassigned";
     public static string NotAcknowledged = "NotAcknowledged";
     public static string SendEmail = "SendEmail";
     public static string Resend = "Resend";
     public static string ResendtoLIS = "ResendtoLIS";
     public static string CurrentLocation = "CurrentLocation";
     public static string From = "From";
     public static string To = "To";
     public static string SevenDays = "SevenDays";
     public static string TwoDays = "TwoDays";
     public static string Today = "Today";
     public static string OneMonth = "OneMonth";
     public static string DateRange = "DateRange";
     public static string TestResultsOverview = "TestResultsOverview";
     public static string Patients = "Patients";
     public static string Activity = "Activity";
     public static string Operators = "Operators";
     public static string NoofTests = "NoofTests";
     public static string ADT = "ADT";
     public static string LIS = "LIS";
     /// <summary>
     /// The key sent here is iStatDE exactly as written, whatever the casing of the field name.
     /// </summary>
     public static string iSTATDE = "iStatDE";
     public static string Dragonfly = "Dragonfly";
     public static string Devices = "Devices";
     public static string All = "All";
     public static string SysInfo = "SysInfo";
     /// <summary>
     /// ServicePlatform sends the short key SP.
     /// </summary>
     public static string ServicePlatform = "SP";

     public static string PatientID = "PatientID";
     public static string DOB = "DOB";
     public static string Gender = "Gender";
     public static string OrderNumber = "OrderNumber";
     public static string SampleType = "SampleType";
     public static string LISStatus = "LISStatus";

     /// <summary>
     /// Certified is the status shown when a certificate's granted expiration is on or after the
     /// due date.
     /// </summary>
     public static string Certified = "Certified";
     public static string DeviceName = "DeviceName";
     public static string CartridgeLot = "CartridgeLot";
     public static string DeviceLocation = "DeviceLocation";
     public static string Description = "Description";
     public static string Recertification = "Recertification";
     public static string CertPhase = "CertPhase";

     public static string IsDefaultPolicy = "IsDefaultPolicy";
     public static string AllCompetencyCriteria = "AllCompetencyCriteria";
     public static string Initial = "Initial";
     public static string IndicatesReqdField = "IndicatesReqdField";
     public static string SelectReport = "SelectReport";
     public static string PeriodDuration = "PeriodDuration";
     public static string ScheduleSettings = "ScheduleSettings";
     public static string GenerateReport = "GenerateReport";
     public static string Clear = "Clear";
     public static string SelectLocation = "SelectLocation";
     public static string SpecimenType = "SpecimenType";
    

     public static string Help = "Help";
    public static string OnScreenHelp = "OnScreenHelp";
    public static string UserGuide = "UserGuide";
    public static string SpecSheet = "SpecSheet";
    public static string ImplGuide = "ImplGuide";
    public static string CWi = "CWi";
    public static string About = "About";

    /// <summary>
    /// Asks GlobalMgr for the text of label and returns label unchanged when the answer is null or
    /// empty. A missing translation therefore shows the raw key; for example,
    /// Localize(OperatorDetails) renders OperatorDetails.
    /// </summary>
    public static string Localize(string label)
    {
      string localizeStr = GlobalMgr.Localize(label);
      // IsNullOrEmpty treats both null and the empty string as missing, while text made only of
      // whitespace is returned as it is.
      if ( string.IsNullOrEmpty(localizeStr) == true )
      {
        localizeStr = label;
      }

      // When label is non-null the result is never null, so callers can concatenate it directly,
      // as _GetOperatorInfo does.
      return localizeStr;
    }

  }
}
