/*
 * Gathers the string keys for user-facing messages, audit-trail texts and field labels into one
 * class, so callers share a single spelling of each key. The class holds no logic and no instance
 * state, and every member is a string field read by other code. Most members are const, so the
 * compiler copies their values into each calling assembly, and callers need rebuilding if a value
 * changes. The few static and static readonly fields are read at run time instead. Many values end
 * in a digit that is part of the key text itself, so it must be kept when a key is matched.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class MsgConstants
    {
        /// <summary>
        /// InitiateEmailConfiguration has no Msg_ prefix in its value, while the next members do.
        /// Keys are matched as written, so a prefix cannot be assumed from the group a member sits
        /// in.
        /// </summary>
        public const string InitiateEmailConfiguration = "InitiateEmailConfiguration";
        public const string DeleteViewSuccess = "Msg_DeleteViewSuccess";
        public const string ExistingOperatorID_1 = "Msg_ExistingOperatorID_1";
        public const string ExistingControlLot_2 = "Msg_ExistingControlLot_2";
        public const string ExistingCartridgeLotNum_1 = "Msg_ExistingCartridgeLotNum_1";
        public const string DeleteSuccess = "Msg_DeleteSuccess";
        public const string CodeExisting = "Msg_CodeExisting";
        public const string ExistPolicyWithName_2 = "Msg_ExistPolicyWithName_2";
        /// <summary>
        /// From here many member names repeat the Msg_ prefix of their values, while earlier
        /// members drop it from the name. Either way, the field's value, not its name, is the key.
        /// </summary>
        public const string Msg_SelectAControlLot = "Msg_SelectAControlLot";
        public const string Msg_ExceedsLimit = "Msg_ExceedsLimit";
        public const string Msg_RCMSupportFor_1 = "Msg_RCMSupportFor_1";
        public const string Msg_CountOverLimit_3 = "Msg_CountOverLimit_3";
        public const string Msg_ArchiveAndDeleteAuditTrail_3 = "Msg_ArchiveAndDeleteAuditTrail_3";
        public const string Msg_DeleteOnlyAuditTrail_2 = "Msg_DeleteOnlyAuditTrail_2";
        public const string Msg_RetrieveAuditTrail_3 = "Msg_RetrieveAuditTrail_3";
        public const string TemplateError_1 = "Msg_TemplateError_1";
        public const string NotQualifiedRow_1 = "Msg_NotQualifiedRow_1";
        public const string UploadNewSuccess_2 = "Msg_UploadNewSuccess_2";
        public const string UploadUpdateSuccess_2 = "Msg_UploadUpdateSuccess_2";
        public const string OperatorWithInconsistentPolicy_1 = "Msg_OperatorWithInconsistentPolicy_1";
        public const string CSVOnOperatorOnly = "Msg_CSVOnOperatorOnly";
        /// <summary>
        /// The stored key ends in _CS, so it is longer than the member name. Code that built a key
        /// from the name MaxLength_2 would not match this value.
        /// </summary>
        public const string MaxLength_2 = "Msg_MaxLength_2_CS";
        public const string NewLocationAdded_1 = "Msg_NewLocationAdded_1";
        public const string NewFacilityAdded_1 = "Msg_NewFacilityAdded_1";
        public const string NewDepartmentAdded_2 = "Msg_NewDepartmentAdded_2";
        public const string NewAreaAdded_3 = "Msg_NewAreaAdded_3";
        public const string LISSendSuccess_1 = "Msg_LISSendSuccess_1";
        public const string LISSendRejected_1 = "Msg_LISSendRejected_1";
        public const string LISSendPending = "Msg_LISSendPending";
        /// <summary>
        /// Months_1 and the two license keys below are static, not const. They are read at run time
        /// and, since they are not readonly, any code can reassign them for the whole process.
        /// </summary>
        public static string Months_1 = "Months_1";
        public static string TrialLicense_Expiring_1 = "TrialLicense_Expiring_1";
        public static string ProductLicense_Expiring_1 = "ProductLicense_Expiring_1";
        public const string Msg_UploadFailedDue2DBError = "Msg_UploadFailedDue2DBError";
        public const string Msg_FoundDuplicateDevice = "Msg_FoundDuplicateDevice";
        /// <summary>
        /// Msg_DeviceModelName, Msg_DeviceName, Msg_SerialID and Msg_LocationName hold keys without
        /// the Msg_ prefix. Msg_SerialID's value is DeviceSerialNo, which shares little with the
        /// member name.
        /// </summary>
        public const string Msg_DeviceModelName = "DeviceModelName";
        public const string Msg_DeviceName = "DeviceName";
        public const string Msg_DeviceNameLength = "Msg_DeviceNameLength";
        public const string Msg_ComputerName = "";
        public const string Msg_ComputerNameLength = "Msg_ComputerNameLength";
        public const string Msg_SerialID = "DeviceSerialNo";
        public const string Msg_SerialIDLength = "Msg_SerialIDLength";
        public const string Msg_LocationName = "LocationName"; 
        public const string Msg_IsMoreThan = "Msg_IsMoreThan";
        public const string Msg_IsNotValid = "Msg_IsNotValid";
        public const string Msg_NotExist = "Msg_NotExist";
        public const string Msg_NotSupported = "Msg_NotSupported";
        public const string Msg_CanNotBeEmpty = "Msg_CanNotBeEmpty";
        public const string Msg_Line_1 = "Msg_Line_1";
        public const string Msg_AlphanumericOrDashOrDot = "Msg_AlphanumericOrDashOrDot";
        public const string Msg_SpecificDeviceAdd_4 = "Msg_SpecificDeviceAdd_4";
        public const string Msg_PersistentError4DuplicatedKey_1 = "Msg_PersistentError4DuplicatedKey_1";
        public const string Msg_NotReportedResultIn_1 = "Msg_NotReportedResultIn_1";
        public const string Msg_ConflictExistingDeviceSerialNo_1 = "Msg_ConflictExistingDeviceSerialNo_1";
        public const string Msg_SpecificDeviceLocationChange_5 = "Msg_SpecificDeviceLocationChange_5";
        /// <summary>
        /// The Activated and Deactivated keys form a pair, differ only in that word, and both end
        /// in _4.
        /// </summary>
        public const string Msg_DEVICE_Activated_4 = "Msg_DEVICE_Activated_4";
        public const string Msg_DEVICE_Deactivated_4 = "Msg_DEVICE_Deactivated_4";
        public const string Msg_ValidateDuplicatedComputerName_1 = "Msg_ValidateDuplicatedComputerName_1";
        public const string Msg_ValidateSerialIDPerDeviceModel_2 = "Msg_ValidateSerialIDPerDeviceModel_2";
        public const string Msg_NotDownloadedNHoursIn_1 = "Msg_NotDownloadedNHoursIn_1";
        public const string AddNewCategory_1 = "AddNewCategory_1";
        public const string AddNewProfile_1 = "AddNewProfile_1";
        public const string AddNewCategoryFromExistingCategory_2 = "AddNewCategoryFromExistingCategory_2";
        public const string DeleteCategory_1 = "DeleteCategory_1";
        public const string DeleteProfile_1 = "DeleteProfile_1";
        public const string Msg_FirstNameisarequiredfield_1 = "Msg_FirstNameisarequiredfield_1";
        public const string Msg_LastNameisarequiredfield_1 = "Msg_LastNameisarequiredfield_1";
        public const string Msg_TheOperatorIDfieldisarequiredfield_1 = "Msg_TheOperatorIDfieldisarequiredfield_1";
        public const string Msg_UnabletoevaluatetheOperatorID_1 = "Msg_UnabletoevaluatetheOperatorID_1";
        /// <summary>
        /// The AuditTrail_ keys lack the Msg_ prefix, so they are a separate family of keys.
        /// </summary>
        public const string AuditTrail_Details_2 = "AuditTrail_Details_2";
        public const string AuditTrail_EmailSent_Details = "AuditTrail_EmailSent_Details";
        public const string AuditTrail_FailedEmailSent_Details = "AuditTrail_FailedEmailSent_Details";
        /// <summary>
        /// The value ends in _Detail, singular, unlike the member name and its two neighbours. Only
        /// this field gives the exact key.
        /// </summary>
        public const string AuditTrail_EmailRetriesExceeded_Details = "AuditTrail_EmailRetriesExceeded_Detail";
        public const string Msg_AssignScheduleToReport_2 = "Msg_AssignScheduleToReport_2";
        public const string Msg_ReportDeleted_1 = "Msg_ReportDeleted_1";
        public const string Msg_NewReportAdded_1 = "Msg_NewReportAdded_1";
        /// <summary>
        /// Like the other static members here, these are mutable and are not constant expressions.
        /// They cannot appear as switch case labels or attribute arguments, where const members
        /// can.
        /// </summary>
        public static string Msg_Activeshouldbetrueorfalse_1 = "Msg_Activeshouldbetrueorfalse_1";
        public static string Msg_FailedException_1 = "Msg_FailedException_1";

        /// <summary>
        /// The value has no Is after Msg_, so it differs from the member name.
        /// </summary>
        public static string Msg_IsManagershouldbetrueorfalse_1 = "Msg_Managershouldbetrueorfalse_1";
        public static string Msg_InitialCertDateFormattedshouldbevaliddate_1 = "Msg_InitialCertDateFormattedshouldbevaliddate_1";
        public static string Msg_StartDateshouldbevaliddate_1 = "Msg_StartDateshouldbevaliddate_1";
        public static string Msg_ExpirationtDateshouldbevaliddate_1 = "Msg_ExpirationtDateshouldbevaliddate_1";
        public static string Msg_InitialCertDateFormattedshouldnotbelaterthanStartDate_1 = "Msg_InitialCertDateFormattedshouldnotbelaterthanStartDate_1";
        public static string Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1 = "Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1";
        public const string Msg_OperatorExceedsMaximumLengthof_3 = "Msg_OperatorExceedsMaximumLengthof_3";
        public const string Msg_OperatorIDUpdateFailed_1 = "Msg_OperatorIDUpdateFailed_1";
        public const string Msg_StatusSuccessfullySavedOperationLoation_1 = "Msg_StatusSuccessfullySavedOperationLoation_1";
        public const string AddNewCartridgeLot_1 = "AddNewCartridgeLot_1";
        public const string Configure_days_1 = "Configure_days_1";
        public const string Configure_hours_1 = "Configure_hours_1";
        public const string DaysInterval_1 = "DaysInterval_1";
        public const string MonthlyFrequency_2 = "MonthlyFrequency_2";
        public const string WeeklyFrequency_1 = "WeeklyFrequency_1";
        public const string Replicate_1 = "Replicate_1";
        public const string PhaseControlReplicate_3 = "PhaseControlReplicate_3";
        public const string Msg_DeleteLot_1 = "Msg_DeleteLot_1";
        public const string Msg_AddLot_1 = "Msg_AddLot_1";
        public const string Msg_DuplicatedLotNumExists_2 = "Msg_DuplicatedLotNumExists_2";
        public const string Newuseradded_1 = "Newuseradded_1";
        public const string UserDeleted_1 = "UserDeleted_1";
        /// <summary>
        /// This key and Operator_FirstName_MiddleName_LastName_3 below differ only by Name_ after
        /// Operator_. They are two distinct keys, not aliases.
        /// </summary>
        public const string Operator_Name_FirstName_MiddleName_LastName_3 = "Operator_Name_FirstName_MiddleName_LastName_3";
        public const string Operator_ID_1 = "Operator_ID_1";
        public const string Operator_HomeLocation_1 = "Operator_HomeLocation_1";
        public const string OperatorStatus_1 = "OperatorStatus_1";
        public const string DeviceModel_1 = "DeviceModel_1";
        public const string StartDate_1 = "StartDate_1";
        public const string ExpirationDate_1 = "ExpirationDate_1";
        public const string OriginalCertificationDate_1 = "OriginalCertificationDate_1";
        public const string Status_1 = "Status_1";
        public const string Operator_FirstName_MiddleName_LastName_3 = "Operator_FirstName_MiddleName_LastName_3";
        public const string Msg_Devicenotfound_1 = "Msg_Devicenotfound_1";
        public const string Msg_MissingDeviceModel_1 = "Msg_MissingDeviceModel_1";
        public const string Msg_MissingStartDateFormated_1 = "Msg_MissingStartDateFormated_1";
        public const string Msg_MissingInitialCertDateFormated_1 = "Msg_MissingInitialCertDateFormated_1";
        public const string Msg_MissingExpirationDateFormated_1 = "Msg_MissingExpirationDateFormated_1";
        public const string Msg_DuplicateTest_2 = "Msg_DuplicateTest_2";
        /// <summary>
        /// Msg_NarrowDownSearch_2 and Msg_GenericNarrowDownSearch_2 are separate keys that share
        /// the same trailing digit.
        /// </summary>
        public const string Msg_NarrowDownSearch_2 = "Msg_NarrowDownSearch_2";
        public const string Msg_GenericNarrowDownSearch_2 = "Msg_GenericNarrowDownSearch_2";
        public const string Account_RemainingAttempts = "Account_RemainingAttempts";
        public const string Msg_FailedwithErrorCod_1 = "Msg_FailedwithErrorCod_1";
        public const string Locationdeleted_1 = "Locationdeleted_1";
        public const string Comment_time_name_description_3 = "Comment_time_name_description_3";
        public const string IP_MeterCOMID_App_Status_4 = "IP_MeterCOMID_App_Status_4";
        public const string Msg_AlreadyExistingConnection_1 = "Msg_AlreadyExistingConnection_1";
        public const string Unsupportedcommand_1 = "Unsupportedcommand_1";
        public const string Msg_CannotuploadPatients_1 = "Msg_CannotuploadPatients_1";
        public const string Msg_AlreadyExists_1 = "Msg_AlreadyExists_1";
        public const string Range_1 = "Range_1";
        /// <summary>
        /// The value drops the Msg_ prefix and starts with a lowercase letter, so a case-sensitive
        /// lookup must use it exactly.
        /// </summary>
        public const string Msg_numberFormatValidationFailed = "numberFormatValidationFailed";
        public const string Msg_BackupFileNotAvailableToRestore = "Msg_BackupFileNotAvailableToRestore";
        public const string Msg_RestoreInProgress = "Msg_RestoreInProgress";
        /// <summary>
        /// This member is static readonly: it is set once when the class is initialised and then
        /// fixed. It is still read at run time rather than compiled into callers like the const
        /// members.
        /// </summary>
        public static readonly string Msg_ColonConnect_2 = "Msg_ColonConnect_2";
        /// <summary>
        /// The two connectivity values start in lowercase and lack the Msg_ prefix, unlike the
        /// message keys above.
        /// </summary>
        public const string ConnectivityStatus_DEDisconnected = "istatDEDisconnected";
        public const string ConnectivityStatus_UnknownError = "unknownError";
    }
}
