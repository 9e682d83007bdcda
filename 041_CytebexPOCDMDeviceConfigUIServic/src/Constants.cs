/*
 * Named string values shared by the device configuration UI service: category names, request
 * parameter keys, combo filter command names, UI and checkbox values, function prefixes and types,
 * and message and HTML element names. The const members are fixed at compile time, while the
 * static string fields are ordinary mutable fields read at run time.
 */
namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class Constants
    {
        #region Category
        public const string Category_GeneralSettings = "GeneralSettings";
        public const string Category_Administrative = "Administrative";
        public const string Category_Analyte = "Analyte";
        public const string Category_PatientTest = "PatientTest";
        public const string Category_Operator = "Operator";
        public const string Category_ControlTest = "ControlTest";
        #endregion

        public static string Checkbox_Checked = "checked";

        #region Command Parameter Key
        /// <summary>
        /// CommonDS.PersistUIRequest matches these request parameter keys with ==, so a key here
        /// must match the request's parameter name exactly, including case.
        /// </summary>
        public static string request_ID = "ID";
        public static string request_Data = "Data";
        public static string request_CategoryDTO = "CategoryDTO";
        public static string request_ProfileDTO = "ProfileDTO";
        public static string request_CategoryTypeID = "CategoryTypeID";
        public static string request_DeviceModelID = "DeviceModelID";
        public static string request_currentPage = "currentPage";
        public static string request_numPerPage = "numPerPage";
        public static string request_UserID = "UserID";
        /// <summary>
        /// Differs from request_UserID only in its first letter; because matching is
        /// case-sensitive, the two keys find different parameters.
        /// </summary>
        public static string request_userID_LowerCase = "userID";
        public static string request_FuncType = "FuncType";
        public static string request_Name = "Name";
        public static string request_FilterDO = "FilterDO";
        public static string request_LocationID = "LocationID";
        public static string request_StartDate = "StartDate";
        public static string request_EndDate = "EndDate";
        public static string request_ConfigProfilePKID = "ConfigProfilePKID";
        public static string request_DeviceIDs = "DeviceIDs";
        public static string request_Comments = "Comments";
        public static string request_Ack = "Ack";

        /// <summary>
        /// These values equal the case labels in CategoryComboFilterHandler, which compares the
        /// command after "Category" has been removed from it.
        /// </summary>
        public const string Command_LoadComboFilterConfig = "LoadComboFilterConfig";
        public const string Command_ApplyComboFilter = "ApplyComboFilter";
        public const string Command_SaveComboFilter = "SaveComboFilter";
        public const string Command_ApplySavedComboFilter = "ApplySavedComboFilter";
        public const string Command_DeleteSavedComboFilter = "DeleteSavedComboFilter";
        #endregion

        public static string configstatus_Published = "Published";
        public static string datatype_Bool = "bool";
        public static string uitype_Input = "Text";
        public static string uitype_Select = "Select";
        public static string uitype_Check = "Check";
        /// <summary>
        /// Two spellings of a checkbox state are kept here: "1" and "0", and "True" and "False".
        /// </summary>
        public static string checkbox_Enabled = "1";
        public static string checkbox_Disabled = "0";
        public static string checkbox_True = "True";
        public static string checkbox_False = "False";

        public const string FunPrefix_Assignment = "Assignment";
        /// <summary>
        /// Holds the same text as the marker CategoryComboFilterHandler removes from incoming
        /// commands.
        /// </summary>
        public const string FunPrefix_Category = "Category";
        public const string FunPrefix_Mgmt = "Mgmt";

        /// <summary>
        /// Each function type is Type_Profile followed by the matching FunPrefix value; for
        /// example, "Profile" plus "Mgmt" gives "ProfileMgmt".
        /// </summary>
        public const string FunType_ProfileAssignment = "ProfileAssignment";
        public const string FunType_ProfileCategory = "ProfileCategory";
        public const string FunType_ProfileMgmt = "ProfileMgmt";

        public static string AttributeNamePrefixString = "CategoryAttribute";
        /// <summary>
        /// Equals AttributeNamePrefixString followed by UnderScore.
        /// </summary>
        public static string AttributeNamePrefix = "CategoryAttribute_";

        public static string CategorySelectID_Prefix = "Category_";
        public static string UnderScore = "_";

        public const string Type_Profile = "Profile";

        public const string MsgType_Alert = "Alert";

        public const string MsgType_Confirm = "Confirm";

        public const string HTMLElement_List = "List";

        public const string HTMLElement_Line = "Line";
    }
}
