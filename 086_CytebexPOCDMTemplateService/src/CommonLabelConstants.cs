/*
 * Shared display text for the template service: mostly localized labels, resolved through
 * GlobalMgr.Localize when each class first initializes, plus a few fixed strings. Three static
 * helpers turn stored codes into display text. A gender code becomes a localized abbreviation, the
 * literal System user becomes a localized name, and the Home and Unassigned locations become
 * localized names. Any other input passes through unchanged or falls back to a default. The static
 * fields are initialized before any of them is read, so the helpers always see the localized
 * labels.
 */
using Cytebex.POC.DM.GlobalServerManagement;
using System;

namespace Cytebex.POC.DM.TemplateService
{
    public class CommonLabelConstants
    {
        public const string Msg_PhraseConnection_2 = "Msg_PhraseConnection_2";
        public const string Msg_ColonConnect_2 = "Msg_ColonConnect_2";
        // the label type of patient labels
        public const string Patient = "Patient";
        // a location level that a location of a higher level does not have is shown blank
        public const string HIDE = "";

        /// <summary>
        /// Trims and upper-cases the code before matching, so " f " and "F" both give the female
        /// abbreviation. UN and A share the ambiguous label, and UNK and U share the unknown one.
        /// Null, blank or unrecognized codes such as "X" return defaultEmptyDisplay as given, not
        /// the code itself.
        /// </summary>
        public static string OutputGenderDisplay(string genderCode, string defaultEmptyDisplay = "")
        {
            string result = defaultEmptyDisplay;

            if (string.IsNullOrWhiteSpace(genderCode))
            {
                return result;
            }

            genderCode = genderCode.Trim();

            switch (genderCode.ToUpper())
            {
                case "F":
                    result = Abbreviated_Gender_Female;
                    break;
                case "M":
                    result = Abbreviated_Gender_Male;
                    break;
                case "O":
                    result = Abbreviated_Gender_Other;
                    break;
                case "UN":
                case "A":
                    result = Abbreviated_Gender_Ambiguous;
                    break;
                case "N":
                    result = Abbreviated_Gender_NotApplicable;
                    break;
                case "UNK":
                case "U":
                    result = Abbreviated_Gender_Unknown;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Exact, case-sensitive match on the same literal as AuditTrailConstants.DefaultUserID;
        /// "system" or null come back unchanged.
        /// </summary>
        public static string OutputUserNameDisplay(string username)
        {
            if (username == "System") return GlobalMgr.Localize("System");
            else return username;
        }

        /// <summary>
        /// Case-sensitive: only "Home" and "Unassigned" are replaced by localized labels, the
        /// latter matching the text of DeviceConstants.Unassigned. Anything else, null included, is
        /// returned as given.
        /// </summary>
        public static string OutputLocationDisplay(string location)
        {
            if (location == "Home")
                return Home;
            else if (location == "Unassigned")
                return Unassigned;
            else
                return location;
        }

        /// <summary>
        /// Unlike the readonly fields further down, these labels can be overwritten by any code
        /// after initialization, and the helpers above return whatever value the field holds at
        /// that moment.
        /// </summary>
        public static string Default =  GlobalMgr.Localize("IsDefault");
        public static string PleaseSelect =  GlobalMgr.Localize("select");
        public static string View = GlobalMgr.Localize("View");
        public static string Edit = GlobalMgr.Localize("Edit");
        public static string Yes = GlobalMgr.Localize("Yes");
        public static string No = GlobalMgr.Localize("No");
        public static string Home = GlobalMgr.Localize("Home");
        public static string Unassigned = GlobalMgr.Localize("Unassigned");
        public static string Simulator = GlobalMgr.Localize("Simulator");
        public static string Unsupportedcommand = GlobalMgr.Localize("Unsupportedcommand");
        public static string NA =  GlobalMgr.Localize("NA");
        public static string InvalidCommand =  GlobalMgr.Localize("InvalidCommand");
        /// <summary>
        /// Fixed, non-localized strings; for example, joining "A" and "B" with RangeConnector gives
        /// "A - B".
        /// </summary>
        public static string HierarchySeparator = " >> ";
        public static string RangeConnector = " - ";
        public static string PasswordMaskString = "xxxxxxxx";

        public static string True = GlobalMgr.Localize("True");
        public static string False =  GlobalMgr.Localize("False");
        /// <summary>
        /// These six labels are the values OutputGenderDisplay's switch returns.
        /// </summary>
        public static string Abbreviated_Gender_Unknown = GlobalMgr.Localize("Abbreviated_Gender_Unknown");
        public static string Abbreviated_Gender_Female = GlobalMgr.Localize("Abbreviated_Gender_Female");
        public static string Abbreviated_Gender_Male = GlobalMgr.Localize("Abbreviated_Gender_Male");
        public static string Abbreviated_Gender_Ambiguous = GlobalMgr.Localize("Abbreviated_Gender_Ambiguous");
        public static string Abbreviated_Gender_Other = GlobalMgr.Localize("Abbreviated_Gender_Other");
        public static string Abbreviated_Gender_NotApplicable = GlobalMgr.Localize("Abbreviated_Gender_NotApplicable");

        public static string TBILabel = GlobalMgr.Localize("TBI_Interpretation");

        public static string ConnectivityStatus_Connnected =  GlobalMgr.Localize("Connected");
        public static string ConnectivityStatus_Disconnected =  GlobalMgr.Localize("IsDisconnected");


        /// <summary>
        /// Readonly statics cannot be reassigned once the type initializer has run.
        /// </summary>
        public readonly static string Modified =  GlobalMgr.Localize("Modified");
        public readonly static string Added =  GlobalMgr.Localize("Added");
        public readonly static string Removed =  GlobalMgr.Localize("Removed");
        public readonly static string Deleted = GlobalMgr.Localize("Deleted");
        public readonly static string Modify =  GlobalMgr.Localize("Modify");
        public readonly static string Add =  GlobalMgr.Localize("Add");
        public readonly static string Remove =  GlobalMgr.Localize("Remove");
        public readonly static string Delete =  GlobalMgr.Localize("Delete");
        public readonly static string New =  GlobalMgr.Localize("New");
        public readonly static string AwaitingCertification =  GlobalMgr.Localize("Awaiting");
    }

    /// <summary>
    /// A second label set. Some entries use the same keys as above, such as Yes, No and NA, and
    /// each is localized again into its own field.
    /// </summary>
    public class CommonBusinessLabel
    {
        #region labels

        public readonly static string InvalidDeviceModelID =  GlobalMgr.Localize("InvalidDeviceModelID");
        public readonly static string Not_Appilcable =  GlobalMgr.Localize("NA");
        public readonly static string Status_Complete =  GlobalMgr.Localize("Complete");
        public readonly static string Refresh_Page =  GlobalMgr.Localize("RefreshPage");
        public readonly static string Delimiter_Slash = " / ";
        public readonly static string DefaultSelectOpt =  GlobalMgr.Localize("PleaseSelect");
        public readonly static string Try_Again_Later =  GlobalMgr.Localize("TryAgainLater");
        public readonly static string Yes =  GlobalMgr.Localize("Yes");
        public readonly static string No =  GlobalMgr.Localize("No");
        public readonly static string Name =  GlobalMgr.Localize("Name");
        public readonly static string Description =  GlobalMgr.Localize("Description");
        public readonly static string Comment =  GlobalMgr.Localize("Comment");
        public readonly static string Invalid_Input =  GlobalMgr.Localize("Invalid_Input");
        #endregion

        /// <summary>
        /// Plain statics and therefore assignable, unlike the readonly labels in the region above.
        /// </summary>
        public static string Certified =  GlobalMgr.Localize("Certified");
        public static string Expired =  GlobalMgr.Localize("Expired");
        public static string Expiring =  GlobalMgr.Localize("Expiring");
        public static string TotalDevices =  GlobalMgr.Localize("TotalDevices");
        public static string NotDownloaded =  GlobalMgr.Localize("NotDownloaded");
        public static string ForRepair =  GlobalMgr.Localize("ForRepair");
        public static string Alert =  GlobalMgr.Localize("Alert");
    }
}
