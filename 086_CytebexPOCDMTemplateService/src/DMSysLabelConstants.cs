/*
 * Supplies display text for the template service. Most static fields hold the string
 * GlobalMgr.Localize returns for a key, computed when the class's static fields are initialized,
 * so each keeps that text for the life of the process unless reassigned. A few members are
 * compile-time constants that hold raw strings rather than localized text. OutputLabelText sends
 * only the "FollowUp" label through LabelMgr.GetRuntimeLabel and returns every other label
 * unchanged.
 */
using System;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TemplateService
{
    public class DMSysLabelConstants
    {
        // the location type name of the organization, as the database holds it
        public const string OrganizationLocationType = "Organization";
        /// <summary>
        /// Static initializers run in textual order on the class's first use, so each Localize call
        /// below happens once at that point and not on every read of the field.
        /// </summary>
        public static String RepeatInterval = GlobalMgr.Localize("RepeatInterval");
        public static String Option = GlobalMgr.Localize("Option");
        public static String SMTPServer = GlobalMgr.Localize("SMTPServer");
        public static String SMTPPort = GlobalMgr.Localize("SMTPPort");
        public static String MailDomain = GlobalMgr.Localize("MailDomain");
        public static String Retries = GlobalMgr.Localize("Retries");
        public static String LoginID = GlobalMgr.Localize("LoginID");
        public static String From = GlobalMgr.Localize("From");
        public static String EnableSSL = GlobalMgr.Localize("EnableSSL");
        public static String Password = GlobalMgr.Localize("Password");
        public static String FullName = GlobalMgr.Localize("FullName");
        public static String WorkPhone = GlobalMgr.Localize("WorkPhone");
        public static String CellPhone = GlobalMgr.Localize("CellPhone");
        public static String Address = GlobalMgr.Localize("Address");
        public static String Comment = GlobalMgr.Localize("Comment");
        public static String Role = GlobalMgr.Localize("Role");
        public static String Location = GlobalMgr.Localize("Location");
        public static String RSK_AuditTrailViewMaxCount = GlobalMgr.Localize("RSK_AuditTrailViewMaxCount");
        public static String LabelColor = GlobalMgr.Localize("LabelColor");
        public static String LabelText = GlobalMgr.Localize("LabelText");
        public static String Label = GlobalMgr.Localize("Label");

        // OperatorManagement
        public static String Msg_RegistrationSuccess = GlobalMgr.Localize("Msg_RegistrationSuccess");
        public static String Msg_UpdateSuccess = GlobalMgr.Localize("Msg_UpdateSuccess");
        public static String Msg_RegistrationFail = GlobalMgr.Localize("Msg_RegistrationFail");

        /// <summary>
        /// Unlike the fields above, these two constants hold the key text itself, not a localized
        /// string. Because they are const, their values are copied into any assembly that reads
        /// them, so changing them means rebuilding those assemblies.
        /// </summary>
        public const String Msg_AlreadyExistingConnection_2 = "Msg_AlreadyExistingConnection_2";
        public const String Msg_AlreadyExistingConnection_3 = "Msg_AlreadyExistingConnection_3";

        /// <summary>
        /// The key is the enum member's name taken from ToString, so renaming
        /// AuditTrailEventName.UserAction changes which text is looked up.
        /// </summary>
        public static String Event_UserAction = GlobalMgr.Localize(AuditTrailEventName.UserAction.ToString());
        public static String UpdateADTLocationConfigList = GlobalMgr.Localize("UpdateADTLocationConfigList");
        public static String NoMeterCommsdetected = GlobalMgr.Localize("NoMeterCommsdetected");
        public static String Msg_InfoSysAlreadyExistingConnection = GlobalMgr.Localize("Msg_InfoSysAlreadyExistingConnection");
        public static String success = GlobalMgr.Localize("success");
        /// <summary>
        /// The field name and the key differ: the key looked up is "System".
        /// </summary>
        public static String User_System = GlobalMgr.Localize("System");
        public static String License_Expired = GlobalMgr.Localize("License_Expired");

        public static string RSTLotNumIsNullErrorMsg = GlobalMgr.Localize("RSTLotNumIsNullErrorMsg");
        public static string RSTNameIsNullErrorMsg = GlobalMgr.Localize("RSTNameIsNullErrorMsg");
        
        public const string DefaultEmptyStringDisplay = "-";

        /// <summary>
        /// Uses an exact, case-sensitive comparison. "FollowUp" returns whatever GetRuntimeLabel
        /// gives for it, while "followup", any other text or null is returned as passed in.
        /// </summary>
        public static string OutputLabelText(string LabelText)
        {
            if (LabelText == "FollowUp")
                return LabelMgr.GetRuntimeLabel(LabelText);
            else
                return LabelText;
        }
    }
}
