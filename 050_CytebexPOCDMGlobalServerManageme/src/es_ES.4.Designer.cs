namespace Cytebex.POC.DM.GlobalServerManagement.Resources {
    using System;
    
    
    internal partial class es_ES {

        internal static string UnMarkedForRepair {
            get {
                return ResourceManager.GetString("UnMarkedForRepair", resourceCulture);
            }
        }

        internal static string Unsupportedcommand {
            get {
                return ResourceManager.GetString("Unsupportedcommand", resourceCulture);
            }
        }

        internal static string Unsupportedcommand_1 {
            get {
                return ResourceManager.GetString("Unsupportedcommand_1", resourceCulture);
            }
        }

        internal static string UpdateADTLocationConfigList {
            get {
                return ResourceManager.GetString("UpdateADTLocationConfigList", resourceCulture);
            }
        }

        internal static string UpdateBy {
            get {
                return ResourceManager.GetString("UpdateBy", resourceCulture);
            }
        }

        internal static string UpdateDate {
            get {
                return ResourceManager.GetString("UpdateDate", resourceCulture);
            }
        }

        internal static string UpdatePatientInfo {
            get {
                return ResourceManager.GetString("UpdatePatientInfo", resourceCulture);
            }
        }

        internal static string UpdatePredefinedComments {
            get {
                return ResourceManager.GetString("UpdatePredefinedComments", resourceCulture);
            }
        }

        internal static string Updater {
            get {
                return ResourceManager.GetString("Updater", resourceCulture);
            }
        }

        internal static string UpdateTime {
            get {
                return ResourceManager.GetString("UpdateTime", resourceCulture);
            }
        }

        internal static string Updator {
            get {
                return ResourceManager.GetString("Updator", resourceCulture);
            }
        }

        internal static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }

        internal static string UploadDateTime {
            get {
                return ResourceManager.GetString("UploadDateTime", resourceCulture);
            }
        }

        internal static string Uploading {
            get {
                return ResourceManager.GetString("Uploading", resourceCulture);
            }
        }

        internal static string UploadTime {
            get {
                return ResourceManager.GetString("UploadTime", resourceCulture);
            }
        }

        internal static string UseCheckDigit {
            get {
                return ResourceManager.GetString("UseCheckDigit", resourceCulture);
            }
        }

        internal static string UseCount {
            get {
                return ResourceManager.GetString("UseCount", resourceCulture);
            }
        }

        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        internal static string User_CantDeleteAdmin {
            get {
                return ResourceManager.GetString("User_CantDeleteAdmin", resourceCulture);
            }
        }

        internal static string UserAcceptReject {
            get {
                return ResourceManager.GetString("UserAcceptReject", resourceCulture);
            }
        }

        internal static string UserAdmin {
            get {
                return ResourceManager.GetString("UserAdmin", resourceCulture);
            }
        }

        internal static string Usercreatesuccess {
            get {
                return ResourceManager.GetString("Usercreatesuccess", resourceCulture);
            }
        }

        internal static string UserDefineAlerts {
            get {
                return ResourceManager.GetString("UserDefineAlerts", resourceCulture);
            }
        }

        internal static string UserDefined {
            get {
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }

        internal static string UserDeleted_1 {
            get {
                return ResourceManager.GetString("UserDeleted_1", resourceCulture);
            }
        }

        internal static string UserDetail {
            get {
                return ResourceManager.GetString("UserDetail", resourceCulture);
            }
        }

        internal static string UserGuide {
            get {
                return ResourceManager.GetString("UserGuide", resourceCulture);
            }
        }

        internal static string UserInformation {
            get {
                return ResourceManager.GetString("UserInformation", resourceCulture);
            }
        }

        internal static string Username_Invalid {
            get {
                return ResourceManager.GetString("Username_Invalid", resourceCulture);
            }
        }

        internal static string UserRejectedResults {
            get {
                return ResourceManager.GetString("UserRejectedResults", resourceCulture);
            }
        }

        internal static string Userupdatesuccess {
            get {
                return ResourceManager.GetString("Userupdatesuccess", resourceCulture);
            }
        }

        internal static string Uses {
            get {
                return ResourceManager.GetString("Uses", resourceCulture);
            }
        }

        internal static string USSCheckDigit {
            get {
                return ResourceManager.GetString("USSCheckDigit", resourceCulture);
            }
        }

        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        internal static string Venous {
            get {
                return ResourceManager.GetString("Venous", resourceCulture);
            }
        }

        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }

        internal static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }

        internal static string Viewby {
            get {
                return ResourceManager.GetString("Viewby", resourceCulture);
            }
        }

        internal static string ViewbyNumber {
            get {
                return ResourceManager.GetString("ViewbyNumber", resourceCulture);
            }
        }

        internal static string ViewbyPercentage {
            get {
                return ResourceManager.GetString("ViewbyPercentage", resourceCulture);
            }
        }

        internal static string ViewCurrent {
            get {
                return ResourceManager.GetString("ViewCurrent", resourceCulture);
            }
        }

        internal static string ViewHistory {
            get {
                return ResourceManager.GetString("ViewHistory", resourceCulture);
            }
        }

        internal static string ViewName {
            get {
                return ResourceManager.GetString("ViewName", resourceCulture);
            }
        }

        internal static string ViewReport {
            get {
                return ResourceManager.GetString("ViewReport", resourceCulture);
            }
        }

        internal static string Views {
            get {
                return ResourceManager.GetString("Views", resourceCulture);
            }
        }

        internal static string Warn {
            get {
                return ResourceManager.GetString("Warn", resourceCulture);
            }
        }

        internal static string WarningLevel {
            get {
                return ResourceManager.GetString("WarningLevel", resourceCulture);
            }
        }

        internal static string WEB {
            get {
                return ResourceManager.GetString("WEB", resourceCulture);
            }
        }

        internal static string WebBrowserMemoryLeakReLaunchBrowser {
            get {
                return ResourceManager.GetString("WebBrowserMemoryLeakReLaunchBrowser", resourceCulture);
            }
        }

        internal static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }

        internal static string Weekday {
            get {
                return ResourceManager.GetString("Weekday", resourceCulture);
            }
        }

        internal static string WeekendDay {
            get {
                return ResourceManager.GetString("WeekendDay", resourceCulture);
            }
        }

        internal static string Weekly {
            get {
                return ResourceManager.GetString("Weekly", resourceCulture);
            }
        }

        internal static string WeeklyFrequency {
            get {
                return ResourceManager.GetString("WeeklyFrequency", resourceCulture);
            }
        }

        internal static string WeeklyFrequency_1 {
            get {
                return ResourceManager.GetString("WeeklyFrequency_1", resourceCulture);
            }
        }

        internal static string Weight {
            get {
                return ResourceManager.GetString("Weight", resourceCulture);
            }
        }

        internal static string WEP {
            get {
                return ResourceManager.GetString("WEP", resourceCulture);
            }
        }

        internal static string WEP104 {
            get {
                return ResourceManager.GetString("WEP104", resourceCulture);
            }
        }

        internal static string WEP216 {
            get {
                return ResourceManager.GetString("WEP216", resourceCulture);
            }
        }

        internal static string WEP40 {
            get {
                return ResourceManager.GetString("WEP40", resourceCulture);
            }
        }

        internal static string WholePeriod {
            get {
                return ResourceManager.GetString("WholePeriod", resourceCulture);
            }
        }

        internal static string WindowEndDate {
            get {
                return ResourceManager.GetString("WindowEndDate", resourceCulture);
            }
        }

        internal static string WindowStartDate {
            get {
                return ResourceManager.GetString("WindowStartDate", resourceCulture);
            }
        }

        internal static string WLANSettings {
            get {
                return ResourceManager.GetString("WLANSettings", resourceCulture);
            }
        }

        internal static string WorkFacility {
            get {
                return ResourceManager.GetString("WorkFacility", resourceCulture);
            }
        }

        internal static string WorkLocation {
            get {
                return ResourceManager.GetString("WorkLocation", resourceCulture);
            }
        }

        internal static string WorkPhone {
            get {
                return ResourceManager.GetString("WorkPhone", resourceCulture);
            }
        }

        internal static string WPAWithPreSharedKey {
            get {
                return ResourceManager.GetString("WPAWithPreSharedKey", resourceCulture);
            }
        }

        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        internal static string YesNoConfirmation {
            get {
                return ResourceManager.GetString("YesNoConfirmation", resourceCulture);
            }
        }

        internal static string YouSelectednTeststoAcknowledge {
            get {
                return ResourceManager.GetString("YouSelectednTeststoAcknowledge", resourceCulture);
            }
        }

        internal static string YouSelectednTeststoSendtoLIS {
            get {
                return ResourceManager.GetString("YouSelectednTeststoSendtoLIS", resourceCulture);
            }
        }

        internal static string Zip {
            get {
                return ResourceManager.GetString("Zip", resourceCulture);
            }
        }
    }
}
