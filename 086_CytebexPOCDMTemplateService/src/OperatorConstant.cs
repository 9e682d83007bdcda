/*
 * Collects operator-related string values: certification status names, field names, request
 * parameter names and display words such as Yes, No and N/A. The class mixes const fields, fixed
 * in callers at compile time, with plain static fields that are read at run time and can be
 * reassigned by any code.
 */
namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Contains the constants which are related to Operator attributes
    /// </summary>
	
	public sealed class OperatorConstant
	{
        // Operator eCertification Statuses
        public const string Activated = "Activated";
        public const string Completed = "Completed";
        public const string Granted = "Granted";
        /// <summary>
        /// The value contains a space, while OperatorUIConstants.InProgress has none, so the two
        /// never compare equal.
        /// </summary>
        public const string InProgress = "In Progress";
        public const string Recertify = "Recertify";

		/// <summary>
		/// From here most fields are static but not readonly. They are not compile-time constants,
		/// so they cannot be switch case labels, and a reassignment anywhere changes them for every
		/// reader.
		/// </summary>
		public static string OPERATOR_DONWLOAD_TYPE = "OPERATOR";
		public static string OPERATOR_FNAME = "FirstName";
		public static string OPERATOR_LNAME = "LastName";
		public static string OPERATOR_MNAME = "MiddleName";

		public static string OperatorFullName = "OperatorFullName";
        
        public const string All = "All";
        public const string None = "None";
		public const string Certified = "Certified";
        public const string Due = "Due";
        public const string Expired = "Expired";
        public const string Initial = "Initial";
        public const string Recertification = "Recertification";

        public const string OperatorID = "OperatorID";

		/// <summary>
		/// The date is kept as text. Its day and month parts are equal, so month-first and
		/// day-first parsing yield the same date.
		/// </summary>
		public const string OprLockoutMinExpDate = "01/01/1970";
		public const string OprID3Dash = "---";

        public static string Param_StartDate = "StartDate";
        public static string Param_ExpirationDate = "ExpirationDate";
        public static string Param_Comment = "Comment";
        public static string Param_SelectedIDs = "SelectedIDs";
        public static string Param_LocationID = "LocationID";
        public static string Param_userID = "userID";
        public static string Param_EndDate = "EndDate";
        public static string Param_FilterDO = "FilterDO";
        public static string Param_CertifiedStatus = "CertifiedStatus";
        public static string Param_locationGUID = "locationGUID";
        public static string Param_Status = "Status";
        public static string Param_Data = "Data";
        public static string Param_OperatorIDs = "OperatorIDs";
        public static string Param_LocationIDs = "LocationIDs";
        public static string Param_IDs = "IDs";
        public static string Param_FuncType = "FuncType";
        public static string Param_Name = "Name";
        public static string Param_OperatorObjectID = "OperatorObjectID";
        public static string Param_Locations = "Locations";
        public static string Param_AddedOption = "AddedOption";
        public static string Role_USER = "USER";
        public static string Yes = "Yes";
        public static string No = "No";
        public static string Manual = "Manual";
        public static string NA = "N/A";
    }
}
