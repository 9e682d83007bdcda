namespace Cytebex.POC.DM.TemplateService
{
    using Cytebex.POC.DM.GlobalServerManagement;

    /// <summary>
    /// 	 class for UserControlLabelConstants
    /// </summary>
    public class UserControlLabelConstants
    {
        /// <summary>
        /// The select control enum
        /// </summary>
        public static string Select = GlobalMgr.Localize("select");

        /// <summary>
        /// The patient control enum
        /// </summary>
        public static string Patient = GlobalMgr.Localize("Patient");

        /// <summary>
        /// The operator control enum
        /// </summary>
        public static string Operator = GlobalMgr.Localize("Operator");

        /// <summary>
        /// The qc control enum
        /// </summary>
        public static string QC = GlobalMgr.Localize("QC");

        /// <summary>
        /// The system control enum
        /// </summary>
        public static string InformationSystem = GlobalMgr.Localize("InformationSystem");

        /// <summary>
        /// The invalid patient ID control enum
        /// </summary>
        public static string InvalidPatientID = GlobalMgr.Localize("InvalidPatientID");

        /// <summary>
        /// The out of range test control enum 
        /// </summary>
        public static string OutOfRangeTest = GlobalMgr.Localize("OutOfRangeTest");

        /// <summary>
        /// The repeated test control enum
        /// </summary>
        public static string RepeatedTest = GlobalMgr.Localize("RepeatedTest");
        
        /// <summary>
        /// The failed QC control enum
        /// </summary>
        public static string FailedQC =  GlobalMgr.Localize("FailedQCs");

        /// <summary>
        /// The Operator Status control enum
        /// </summary>
        public static string OperatorStatus = GlobalMgr.Localize("OperatorStatus");

        /// <summary>
        /// The Due control enum
        /// </summary>
        public static string Due = GlobalMgr.Localize("Due");

        /// <summary>
        /// The Expired control enum
        /// </summary>
        public static string Expired = GlobalMgr.Localize("Expired");

        /// <summary>
        /// The Certification Due control enum
        /// </summary>
        public static string CertificationDue = GlobalMgr.Localize("CertificationDue");

        /// <summary>
        /// The Operator Certification Due control enum
        /// </summary>
        public static string OperatorCertificationDue = GlobalMgr.Localize("OperatorCertificationDue");

        /// <summary>
        /// The Device Model control enum
        /// </summary>
        public static string DeviceModel = GlobalMgr.Localize("DeviceModel");

        /// <summary>
        /// The Status control enum
        /// </summary>
        public static string DeviceStatus = GlobalMgr.Localize("DeviceStatus");

        /// <summary>
        /// The Cartridge control enum
        /// </summary>
        public static string Cartridge = GlobalMgr.Localize("Cartridge");

        /// <summary>
        /// The Panel control enum
        /// </summary>
        public static string Panel = GlobalMgr.Localize("Panel");

        /// <summary>
        /// The Start Date control enum
        /// </summary>
        public static string StartDate = GlobalMgr.Localize("StartDate");

        /// <summary>
        /// The Expiration Date control enum
        /// </summary>
        public static string ExpirationDate = GlobalMgr.Localize("ExpirationDate");

        /// <summary>
        /// The Recertification Date control enum
        /// </summary>
        public static string RecertificationDate = GlobalMgr.Localize("RecertificationDate");

        /// <summary>
        /// The Status control enum
        /// </summary>
        public static string Status = GlobalMgr.Localize("Status");

        /// <summary>
        /// The Active control enum
        /// </summary>
        public static string Active = GlobalMgr.Localize("Active");

        /// <summary>
        /// The Inactive control enum
        /// </summary>
        public static string Inactive = GlobalMgr.Localize("Inactive");

        /// <summary>
        /// The Certification control enum
        /// </summary>
        public static string Certification = GlobalMgr.Localize("Certification");

        /// <summary>
        /// The Comment control enum
        /// </summary>
        public static string Comment = GlobalMgr.Localize("Comment");

        /// <summary>
        /// The Comments control enum
        /// </summary>
        public static string Comments = GlobalMgr.Localize("Comments");

        /// <summary>
        /// The Add Comment control enum
        /// </summary>
        public static string AddComment = GlobalMgr.Localize("AddComment");

        /// <summary>
        /// The History control enum
        /// </summary>
        public static string History = GlobalMgr.Localize("History");

        /// <summary>
        /// The Details control enum
        /// </summary>
        public static string Details = GlobalMgr.Localize("Details");

        /// <summary>
        /// The  Certification Expired control enum
        /// </summary>
        public static string CertificationExpired = GlobalMgr.Localize("CertificationExpired");

        /// <summary>
        /// The Operator Certification Expired control enum
        /// </summary>
        public static string OperatorCertificationExpired = GlobalMgr.Localize("OperatorCertificationExpired");

        /// <summary>
        /// The Notsupportedalerttype control enum
        /// </summary>
        public static string  Notsupportedalerttype = GlobalMgr.Localize("Notsupportedalerttype");

        /// <summary>
        ///The  Noinfoavailable control enum
        /// </summary>
        public static string  Noinfoavailable = GlobalMgr.Localize("Noinfoavailable");

        /// <summary>
        /// The Name control enum
        /// </summary>
        public static string Name = GlobalMgr.Localize("Name");

        /// <summary>
        /// The  Meter Communication control enum
        /// </summary>
        public static string MeterComm = GlobalMgr.Localize("MeterComm");

        /// <summary>
        /// The Model control enum
        /// </summary>
        public static string Model = GlobalMgr.Localize("Model");

        /// <summary>
        /// The Serial Number control enum
        /// </summary>
        public static string SerialNumber = GlobalMgr.Localize("SerialNumber");

        /// <summary>
        /// The Host Name control enum
        /// </summary>
        public static string  DeviceHostName = GlobalMgr.Localize("DeviceHostName");

        /// <summary>
        /// The Location control enum
        /// </summary>
        public static string Location = GlobalMgr.Localize("Location");

        /// <summary>
        /// The Home Location control enum
        /// </summary>
        public static string HomeLocation = GlobalMgr.Localize("HomeLocation");

        /// <summary>
        /// The SW Version control enum
        /// </summary>
        public static string SWVersion = GlobalMgr.Localize("SWVersion");

        /// <summary>
        /// The SW Update control enum
        /// </summary>
        public static string  SWUpdate = GlobalMgr.Localize("SWUpdate");

        /// <summary>
        /// The TestCount control enum
        /// </summary>
        public static string TestCount = GlobalMgr.Localize("TestCount");

        /// <summary>
        /// The  Last Operator Download Time control enum
        /// </summary>
        public static string LastOperatorDownloadTime = GlobalMgr.Localize("LastOperatorDownloadTime");

        /// <summary>
        /// The  Last Patient Download Time control enum
        /// </summary>
        public static string LastPatientDownloadTime = GlobalMgr.Localize("LastPatientDownloadTime");

        /// <summary>
        /// The  ID control enum
        /// </summary>
        public static string ID = GlobalMgr.Localize("ID");

        /// <summary>
        /// The Manager control enum
        /// </summary>
        public static string Manager = GlobalMgr.Localize("Manager");

        /// <summary>
        /// The Role control enum
        /// </summary>
        public static string Role = GlobalMgr.Localize("Role");

        /// <summary>
        /// The Home control enum
        /// </summary>
        public static string Home = GlobalMgr.Localize("Home");

        /// <summary>
        /// The Lockout control enum
        /// </summary>
        public static string Lockout = GlobalMgr.Localize("Lockout");

        /// <summary>
        /// The Yes control enum
        /// </summary>
        public static string Yes = GlobalMgr.Localize("Yes");

        /// <summary>
        /// The No Control enum
        /// </summary>
        public static string No = GlobalMgr.Localize("No");

        /// <summary>
        /// The AlertCount control enum
        /// </summary>
        public static string AlertCount = GlobalMgr.Localize("AlertCount");

        /// <summary>
        /// The Count control enum
        /// </summary>
        public static string Count = GlobalMgr.Localize("Count");

        /// <summary>
        /// The UserInfo Control enum
        /// </summary>
        public static string UserInfo = GlobalMgr.Localize("UserInformation");

        /// <summary>
        /// The AlertsInfo control enum
        /// </summary>
        public static string AlertsInfo = GlobalMgr.Localize("AlertsList");

        /// <summary>        
        /// The Function control enum
        /// </summary> 
        public static string Function = GlobalMgr.Localize("Function");

        /// <summary>
        /// The UserDefineAlerts control enum
        /// </summary>
        public static string UserDefineAlerts = GlobalMgr.Localize("UserDefineAlerts");

	    /// <summary>
        /// The iSTAT Alinity Cartridge Lots control enum
        /// </summary>
        public static string iSTATAlinityCartridgeLots = GlobalMgr.Localize("iSTATAlinityCartridgeLots");

	    /// <summary>
        /// The WorkPhone control enum
        /// </summary>
        public static string WorkPhone = GlobalMgr.Localize("WorkPhone");

        /// <summary>
        /// The Last Run QC Time control enum
        /// </summary>
        public static string LastRunQCTime = GlobalMgr.Localize("LastRunQCTime");

        /// <summary>
        /// The DeviceDownloadedIn24Hours control enum.
        /// </summary>
        public static string DeviceDownloadedIn24Hours = GlobalMgr.Localize("DeviceDownloadedIn24Hours");

        /// <summary>
        /// The Fail control enum.
        /// </summary> 
        public static string Fail = GlobalMgr.Localize("Fail");

	    /// <summary>
        /// The NotSent control enum
        /// </summary>
        public static string NotSent = GlobalMgr.Localize("NotSent");

	    /// <summary>
        /// The Sent control enum
        /// </summary>
        public static string Sent = GlobalMgr.Localize("Sent");

	    /// <summary>
        /// The Resent control enum
        /// </summary>
        public static string Resent = GlobalMgr.Localize("Resent");

        /// <summary>
        /// The OperatorDetails control enum
        /// </summary>
        public static string OperatorDetails = GlobalMgr.Localize("OperatorDetails");

        /// <summary>
        /// The CertificationStatus control enum
        /// </summary>
        public static string CertificationStatus = GlobalMgr.Localize("CertificationStatus");

        /// <summary>
        /// The List View control enum
        /// </summary>
        public static string ListView = GlobalMgr.Localize("ListView");

        /// <summary>
        /// The Test Time control enum
        /// </summary>
        public static string TestTime = GlobalMgr.Localize("TestTime");

        /// <summary>
        /// The Control Lot control enum
        /// </summary>
        public static string ControlLot = GlobalMgr.Localize("ControlLot");

        /// <summary>
        /// The Control Level control enum
        /// </summary>
        public static string ControlLevel = GlobalMgr.Localize("ControlLevel");

        /// <summary>
        /// The Expiration control enum
        /// </summary>
        public static string Expiration = GlobalMgr.Localize("Expiration");

        /// <summary>
        /// The Information System Name control enum
        /// </summary>
        public static string InformationSystemName = GlobalMgr.Localize("InformationSystemName");

        /// <summary>
        /// The Connection Status control enum
        /// </summary>
        public static string ConnectionStatus = GlobalMgr.Localize("ConnectionStatus");

        /// <summary>
        /// The Disconnected control enum
        /// </summary>
        public static string Disconnected = GlobalMgr.Localize("Disconnected");

        /// <summary>
        /// The Information System Services control enum
        /// </summary>
        public static string InformationSystemServices = GlobalMgr.Localize("InformationSystemServices");

        /// <summary>
        /// The Connector Name control enum
        /// </summary>
        public static string ConnectorName = GlobalMgr.Localize("ConnectorName");

        /// <summary>
        /// The Reported Status control enum
        /// </summary>
        public static string ReportedStatus = GlobalMgr.Localize("ReportedStatus");

        /// <summary>
        /// The Type control enum
        /// </summary>
        public static string Type = GlobalMgr.Localize("Type");

        /// <summary>
        /// The Device Details control enum
        /// </summary>
        public static string DeviceDetails = GlobalMgr.Localize("DeviceDetails");

        /// <summary>
        /// The Operational control enum
        /// </summary>
        public static string Operational = GlobalMgr.Localize("Operational");

        /// <summary>
        /// The LastDownloadTime control enum
        /// </summary>
        public static string LastDownloadTime = GlobalMgr.Localize("LastDownloadTime");

        /// <summary>
        /// The LastDownloadLocation control enum 
        /// </summary>
        public static string LastDownloadLocation = GlobalMgr.Localize("LastDownloadLocation");

        /// <summary>
        /// The OutOfRange control enum 
        /// </summary>
        public static string OutOfRange = GlobalMgr.Localize("OutOfRange");

        /// <summary>
        /// The Tests control enum 
        /// </summary>
        public static string Tests = GlobalMgr.Localize("Tests");

        /// <summary>
        /// The Failed control enum 
        /// </summary>
        public static string Failed = GlobalMgr.Localize("Failed");

        /// <summary>
        /// The QCs control enum 
        /// </summary>
        public static string QCs = GlobalMgr.Localize("QCs");

        /// <summary>
        /// The Repeat control enum 
        /// </summary>
        public static string Repeat = GlobalMgr.Localize("Repeat");

        /// <summary>
        /// The Alerts control enum 
        /// </summary>
        public static string Alerts = GlobalMgr.Localize("Alerts");

        /// <summary>
        /// The Invalid control enum 
        /// </summary>
        public static string Invalid = GlobalMgr.Localize("Invalid");

        /// <summary>
        /// The PatientIDs control enum
        /// </summary>
        public static string PatientIDs = GlobalMgr.Localize("PatientIDs");

        /// <summary>
        /// The InfoSys control enum
        /// </summary>
        public static string InfoSys = GlobalMgr.Localize("InfoSys");

        /// <summary>
        /// The UserDefined control enum
        /// </summary>
        public static string UserDefined = GlobalMgr.Localize("UserDefined");

        /// <summary>
        /// The Next control enum
        /// </summary>
        public static string AlertNext = GlobalMgr.Localize("AlertNext");

        /// <summary>
        /// The Previous control enum
        /// </summary>
        public static string AlertPrevious = GlobalMgr.Localize("AlertPrevious");

        /// <summary>
        /// The Save control enum
        /// </summary>
        public static string AlertSave = GlobalMgr.Localize("AlertSave");

        /// <summary>
        /// The Acknowledge enum 
        /// </summary>
        public static string Aknowledge = GlobalMgr.Localize("Acknowledge");

        /// <summary>
        /// The SendtoLIS enum
        /// </summary>
        public static string SendtoLIS = GlobalMgr.Localize("SendtoLIS");

	    /// <summary>
        /// The Device control enum 
        /// </summary>
        public static string Device = GlobalMgr.Localize("Device");

	    /// <summary>
        /// The ViewbyControlEnum 
        /// </summary>
        public static string Viewby = GlobalMgr.Localize("Viewby");

        /// <summary>
        /// The NextbuttonControlEnum
        /// </summary>
        public static string NextButton = GlobalMgr.Localize("NextButton");

        /// <summary>
        /// The Previous buttonControl
        /// </summary>
        public static string PreviousButton = GlobalMgr.Localize("PreviousButton");

        /// <summary>
        /// The Save buttonControlEnum
        /// </summary>
        public static string Save = GlobalMgr.Localize("Save");

        /// <summary>
        /// The Device AlertsControlEnum
        /// </summary> 
        public static string DeviceAlerts = GlobalMgr.Localize("DeviceAlerts");

        /// <summary>
        /// The Alert TypeControlEnum
        /// </summary>
        public static string AlertType = GlobalMgr.Localize("AlertType");

        /// <summary>
        /// The ActionControlEnum
        /// </summary>
        public static string Action = GlobalMgr.Localize("Action");

        /// <summary>
        /// The DetailControlEnum
        /// </summary>
        public static string Detail = GlobalMgr.Localize("Detail");

        /// <summary>
        /// The AvailableControlEnum
        /// </summary>
        public static string Available = GlobalMgr.Localize("Available");

        /// <summary>
        /// The SerialNoControlEnum
        /// </summary>
        public static string SerialNo = GlobalMgr.Localize("SerialNo");

        /// <summary>
        /// The NotConnectedControlEnum
        /// </summary>
        public static string NotConnected = GlobalMgr.Localize("NotConnected");

        /// <summary>
        /// The NotDownloadedControlEnum
        /// </summary>
        public static string NotDownloaded = GlobalMgr.Localize("NotDownloaded");

        /// <summary>
        /// The Connectivity Alert control enum
        /// </summary>
        public static string ConnectivityAlert = GlobalMgr.Localize("ConnectivityAlert");

        /// <summary>
        /// The Error control enum
        /// </summary>
        public static string Error = GlobalMgr.Localize("Error");

        /// <summary>
        /// The Locked control enum
        /// </summary>
        public static string Locked = GlobalMgr.Localize("Locked");

        /// <summary>
        /// The Unassigned control enum
        /// </summary>
        public static string Unassigned = GlobalMgr.Localize("Unassigned");

        /// <summary>
        /// The NotAcknowledged control enum
        /// </summary>
        public static string NotAcknowledged = GlobalMgr.Localize("NotAcknowledged");

        /// <summary>
        /// The SendEmail control enum
        /// </summary>
        public static string SendEmail = GlobalMgr.Localize("SendEmail");

        /// <summary>
        /// The Email control enum
        /// </summary>
        public static string Email = GlobalMgr.Localize("Email");

        /// <summary>
        /// The Resend control enum
        /// </summary>
        public static string Resend = GlobalMgr.Localize("Resend");

        /// <summary>
        /// The ResendtoLIS control enum
        /// </summary>
        public static string ResendtoLIS = GlobalMgr.Localize("ResendtoLIS");

        /// <summary>
        /// The CurrentLocationControlEnum
        /// </summary>
        public static string CurrentLocation = GlobalMgr.Localize("CurrentLocation");

	    /// <summary>
        /// The FromColon control enum 
        /// </summary>
        public static string FromColon = GlobalMgr.Localize("FromColon");

	    /// <summary>
        /// The ToColon control enum 
        /// </summary>
        public static string ToColon = GlobalMgr.Localize("ToColon");

	    /// <summary>
        /// The To control enum 
        /// </summary>
        public static string To = GlobalMgr.Localize("To");

	    /// <summary>
        /// The 7 days control enum 
        /// </summary>
        public static string SevenDays = GlobalMgr.Localize("SevenDays");

        /// <summary>
        /// The 2 days control enum 
        /// </summary>
        public static string TwoDays = GlobalMgr.Localize("TwoDays");

	    /// <summary>
        /// The Today control enum 
        /// </summary>
        public static string Today = GlobalMgr.Localize("Today");

	    /// <summary>
        /// The 1Month control enum 
        /// </summary>
        public static string OneMonth = GlobalMgr.Localize("OneMonth");

	    /// <summary>
        /// The Daterange control enum 
        /// </summary>
        public static string DateRange = GlobalMgr.Localize("DateRange");

	    /// <summary>
        /// The Cancel control enum
        /// </summary>
        public static string Cancel = GlobalMgr.Localize("Cancel");

	    /// <summary>
        /// The Set control enum
        /// </summary> 
        public static string Set = GlobalMgr.Localize("Set");

	    /// <summary>
        /// The TestResultsOverview control enum
        /// </summary>
        public static string TestResultsOverview = GlobalMgr.Localize("TestResultsOverview");

        /// <summary>
        /// The Patients control enum
        /// </summary>
        public static string Patients = GlobalMgr.Localize("Patients");

        /// <summary>
        /// The Activity control enum
        /// </summary>
        public static string Activity = GlobalMgr.Localize("Activity");

        /// <summary>
        /// The Operators control enum
        /// </summary>
        public static string Operators = GlobalMgr.Localize("Operators");

        /// <summary>
        /// The NoofTests control enum
        /// </summary>
        public static string NoofTests = GlobalMgr.Localize("NoofTests");

        /// <summary>
        /// The ADT control enum
        /// </summary>
        public static string ADT = GlobalMgr.Localize("ADT");

        /// <summary>
        /// The LIS control enum
        /// </summary>
        public static string LIS = GlobalMgr.Localize("LIS");

        /// <summary>
        /// The iSTATDE control enum
        /// </summary>
        public static string iSTATDE = GlobalMgr.Localize("iStatDE");

        /// <summary>
        /// The Dragonfly control enum
        /// </summary>
        public static string Dragonfly = GlobalMgr.Localize("Dragonfly");

        /// <summary>
        /// The Devices control enum
        /// </summary>
        public static string Devices = GlobalMgr.Localize("Devices");

        /// <summary>
        /// The All control enum.
        /// </summary>
        public static string All = GlobalMgr.Localize("All");

        /// <summary>
        /// The SysInfo control enum.
        /// </summary>
        public static string SysInfo = GlobalMgr.Localize("SysInfo");

        /// <summary>
        /// The ServicePlatform control enum.
        /// </summary>
        public static string ServicePlatform = GlobalMgr.Localize("SP");

        /// <summary>
        /// The PatientID control enum.
        /// </summary>
        public static string PatientID = GlobalMgr.Localize("PatientID");

        /// <summary>
        /// The DOB control enum.
        /// </summary>
        public static string DOB = GlobalMgr.Localize("DOB");

        /// <summary>
        /// The Gender control enum.
        /// </summary>
        public static string Gender = GlobalMgr.Localize("Gender");

        /// <summary>
        /// The Order Number control enum.
        /// </summary>
        public static string OrderNumber = GlobalMgr.Localize("OrderNumber");

        /// <summary>
        /// The Sample Type control enum.
        /// </summary>
        public static string SampleType = GlobalMgr.Localize("SampleType");

        /// <summary>
        /// The LIS Status Message control enum.
        /// </summary>
        public static string LISStatus = GlobalMgr.Localize("LISStatus");

        /// <summary>
        /// The Certified control enum.
        /// </summary>
        public static string Certified =GlobalMgr.Localize("Certified");

        /// <summary>
        /// The Device Name control enum.
        /// </summary>
        public static string DeviceName = GlobalMgr.Localize("DeviceName");

        /// <summary>
        /// The Cartridge Lot control enum.
        /// </summary>
        public static string CartridgeLot = GlobalMgr.Localize("CartridgeLot");

        /// <summary>
        /// The Device Location control enum.
        /// </summary>
        public static string DeviceLocation = GlobalMgr.Localize("DeviceLocation");

        /// <summary>
        /// The Interval control enum.
        /// </summary>
        public static string Interval = GlobalMgr.Localize("Interval");

        /// <summary>
        /// The Description control enum.
        /// </summary>
        public static string Description = GlobalMgr.Localize("Description");

        /// <summary>
        /// The Recertification control enum.
        /// </summary>
        public static string Recertification = GlobalMgr.Localize("Recertification");

        /// <summary>
        /// The CertPhase control enum.
        /// </summary>
        public static string CertPhase = GlobalMgr.Localize("CertPhase");

        /// <summary>
        /// The IsDefaultPolicy control enum.
        /// </summary>
        public static string IsDefaultPolicy = GlobalMgr.Localize("IsDefaultPolicy");

        /// <summary>
        /// The Initial control enum.
        /// </summary>
        public static string Initial = GlobalMgr.Localize("Initial");

        /// <summary>
        /// The Indicates Reqd Field control enum.
        /// </summary>
        public static string IndicatesReqdField = GlobalMgr.Localize("IndicatesReqdField");

        /// <summary>
        /// The Select Report control enum.
        /// </summary>
        public static string SelectReport = GlobalMgr.Localize("SelectReport");

        /// <summary>
        /// The Period Duration control enum.
        /// </summary>
        public static string PeriodDuration = GlobalMgr.Localize("PeriodDuration");

        /// <summary>
        /// The Schedule Settings control enum.
        /// </summary>
        public static string ScheduleSettings = GlobalMgr.Localize("ScheduleSettings");

        /// <summary>
        /// The Generate Report control enum.
        /// </summary>
        public static string GenerateReport = GlobalMgr.Localize("GenerateReport");

        /// <summary>
        /// The Clear control enum.
        /// </summary>
        public static string Clear = GlobalMgr.Localize("Clear");

        /// <summary>
        /// The SelectLocation control enum.
        /// </summary>
        public static string SelectLocation = GlobalMgr.Localize("SelectLocation");

        /// <summary>
        /// The Specimen Type control enum.
        /// </summary>
        public static string SpecimenType = GlobalMgr.Localize("SpecimenType");

        /// <summary>
        /// The Help control enum.
        /// </summary>
        public static string Help = GlobalMgr.Localize("Help");

        /// <summary>
        /// The On Screen Help control enum.
        /// </summary>
        public static string OnScreenHelp = GlobalMgr.Localize("OnScreenHelp");

        /// <summary>
        /// The User Guide control enum.
        /// </summary>
        public static string UserGuide = GlobalMgr.Localize("UserGuide");

        /// <summary>
        /// The Spec Sheet control enum.
        /// </summary>
        public static string SpecSheet = GlobalMgr.Localize("SpecSheet");

        /// <summary>
        /// The Impl Guide control enum.
        /// </summary>
        public static string ImplGuide = GlobalMgr.Localize("ImplGuide");

        /// <summary>
        /// The CWiControlEnum.
        /// </summary>
        public static string CWi = GlobalMgr.Localize("CWi");

        /// <summary>
        /// The AboutControlEnum.
        /// </summary>
        public static string About = GlobalMgr.Localize("About");
        
        /// <summary>
        /// This constant is used for push notification column separator requirement.
        /// </summary>
        public static string UIColumnSeparator = GlobalMgr.Localize("UIColumnSeparator");
        
        /// <summary>
        /// The not supported semicolon control
        /// </summary>
        public static string Notsupported_semicolon = GlobalMgr.Localize("Notsupported_semicolon");

        /// <summary>
        /// The rejected control for Operator Activity log
        /// </summary>
        public static string Rejected = GlobalMgr.Localize("Rejected");

        /// <summary>
        /// The OperatorName control
        /// </summary>
        public static string OperatorName = GlobalMgr.Localize("OperatorName");

        /// <summary>
        /// The Home_HomeLocation control
        /// </summary>
        public static string Home_HomeLocation = GlobalMgr.Localize("Home_HomeLocation");
	    
        /// <summary>
        /// The Control Operator ID control
        /// </summary>
        public static string OperatorID = GlobalMgr.Localize("OperatorID");

        /// <summary>
        /// The Submit control enum.
        /// </summary>
        public static string Submit = GlobalMgr.Localize("Submit");
        /// <summary>
        /// The DM Title for iStatDE application
        /// </summary>
        public static string CytebexDataManager = GlobalMgr.Localize("CytebexDataManager");

        /// <summary>
        /// The Uploading for Template Upload page on iStatDE application
        /// </summary>
        public static string Uploading = GlobalMgr.Localize("Uploading");

        /// <summary>
        /// The Message displayed if selected TXT file is not in the proper format.
        /// </summary>
        public static string UploadFormatError = GlobalMgr.Localize("Msg_UploadFormatError");

        /// <summary>
        /// Title under the popup, displayed on the Upload.aspx page on iStatDE.
        /// </summary>
        public static string UploadErrorTitle = GlobalMgr.Localize("Msg_UploadErrorTitle");

        /// <summary>
        /// The iSTAT CDS TemplateName Error for template upload.
        /// </summary>
        public static string iSTAT_CDS_TemplateNameError = GlobalMgr.Localize("Msg_iSTATCDSError");
    }
}
