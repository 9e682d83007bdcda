/*
 * Collects string keys: the names of column configurations per screen, the two UI config kinds and
 * the function-type names.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class UIConfigTypeDef
    {
        /// <summary>
        /// Each value is the key text itself; because these are const, callers compile the text in,
        /// so changing one requires rebuilding every assembly that uses it.
        /// </summary>
        public const string OperatorColConfig = "OperatorControlConfig";
        public const string PatientResultColConfig = "PatientTestResultControlConfig";
        public const string QCColConfig = "QCTestResultControlConfig";
        public const string DeviceColConfig = "DeviceControlConfig";
        public const string PatientADTColConfig = "PatientADTControlConfig";
        public const string MeterCOMColConfig = "MeterCOMServiceControlConfig";
        public const string QualityCheckColConfig = "QualityCheckControlConfig";
        public const string DataLogColConfig = "DataLogControlConfig";
        public const string CartridgeLotQCEnabledColConfig = "CartridgeLotQCEnabledColControlConfig";
        /// <summary>
        /// Cartridge-lot columns have two separate keys, one for QC enabled and one for QC
        /// disabled.
        /// </summary>
        public const string CartridgeLotQCDisabledColConfig = "CartridgeLotQCDisabledColControlConfig";
        public const string CompetencyTrackerColConfig = "CompetencyTrackerControlConfig";
        public const string CompetencyProfileColConfig = "CompetencyProfileControlConfig";
        public const string CompetencyCriteriaColConfig = "CompetencyCriteriaControlConfig";
        public const string ProfileAssignmentColConfig = "ProfileAssignmentControlConfig";
        public const string ProfileMgmtColConfig = "ProfileMgmtControlConfig";
        public const string ProfileCategoryColConfig = "ProfileCategoryControlConfig";
        public const string DeviceEventsColConfig = "DeviceEventsControlConfig";
        public const string ControlColConfig = "ControlControlConfig";
        
        /// <summary>
        /// The two UI config kinds, column and view.
        /// </summary>
        public const string UIConfigUITypeCol = "Col";
	    public const string UIConfigUITypeView = "View";
	    
	    /// <summary>
	    /// Function-type names, stored as exact strings.
	    /// </summary>
	    public const string FuncTypePatientTest = "PatientTests";
	    public const string FuncTypeQC = "QC";
	    public const string FuncTypeDevice = "Device";
	    public const string FuncTypeOperator = "Operator";
	    public const string FuncTypeCertification = "Certification";
	    public const string FuncTypePatient = "Patient";
	    public const string FuncTypeInventory = "Inventory";
        public const string FuncTypeDataLog = "DataLog";
	    /// <summary>
	    /// The name says failed test, but the stored text is QualityCheck, the same word that
	    /// starts the QualityCheckColConfig value.
	    /// </summary>
	    public const string FunctionTypeFailedTest = "QualityCheck";
    }
}
