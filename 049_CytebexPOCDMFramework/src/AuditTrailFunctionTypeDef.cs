/*
 * Turns members of AuditTrailFunctionType into their name strings and gathers them into a
 * key/label list of audit trail function types. Each string field is set once, when the type is
 * initialized, by calling ToString on an enum member, which gives the member's name. FunctionTypes
 * pairs that same name as Key with the matching field as Label, so every entry's Key and Label
 * hold equal text. The fields must be set before the array is built, and C# ensures this here
 * because static initializers run in the order they appear in the class.
 */
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Holds only static members, so no instance is ever needed.
    /// </summary>
    public class AuditTrailFunctionTypeDef
    {
        /// <summary>
        /// Each field holds an enum member's name; for example, AuditTrailFunctionType.QC gives the
        /// string "QC", so callers can compare against stored function type text without converting
        /// the enum themselves.
        /// </summary>
        public static string FuncTypePatientTest = AuditTrailFunctionType.PatientTest.ToString();
        public static string FuncTypeQC = AuditTrailFunctionType.QC.ToString();
        public static string FuncTypeOperator = AuditTrailFunctionType.Operator.ToString();
        public static string FuncTypeDevice = AuditTrailFunctionType.Device.ToString();
        public static string FuncTypeSystemConfig = AuditTrailFunctionType.SystemConfig.ToString();
        public static string FuncTypeLabel = AuditTrailFunctionType.Label.ToString();
        public static string FuncTypeTestRecord = AuditTrailFunctionType.TestRecord.ToString();
        /// <summary>
        /// This field holds the name of Inventory_CartridgeLot, and the array entry keyed by
        /// Inventory_CartridgeLot uses it as its label.
        /// </summary>
        public static string FuncTypeInventory_ControlLot = AuditTrailFunctionType.Inventory_CartridgeLot.ToString();
        public static string FuncTypeLocation = AuditTrailFunctionType.Location.ToString();
        public static string FuncTypeiStatDE = AuditTrailFunctionType.iStatDE.ToString();
        public static string FuncTypeReports = AuditTrailFunctionType.Reports.ToString();        
        public static string FuncTypeDataTrimming = AuditTrailFunctionType.DataTrimming.ToString();
        public static string FuncTypeOperator_Certification = AuditTrailFunctionType.Operator_Certification.ToString();
        public static string FuncTypeUser = AuditTrailFunctionType.User.ToString();
        public static string FuncTypeConnectivity = AuditTrailFunctionType.Connectivity.ToString();
        public static string FuncTypePatientADT = AuditTrailFunctionType.PatientADT.ToString();
        public static string FuncTypeBackup = AuditTrailFunctionType.Backup.ToString();
        public static string FuncTypeRestore = AuditTrailFunctionType.Restore.ToString();
        public static string FuncTypeClientError = AuditTrailFunctionType.ClientError.ToString();
        public static string FuncTypeCompetencyCriteria = AuditTrailFunctionType.CompetencyCriteria.ToString();
        public static string FuncTypeCompetencyProfile = AuditTrailFunctionType.CompetencyProfile.ToString();
        /// <summary>
        /// This is the last field the array reads; a new enum member needs both a field here and an
        /// entry below to show up in FunctionTypes.
        /// </summary>
        public static string FuncTypeCompetencyTracker = AuditTrailFunctionType.CompetencyTracker.ToString();

        /// <summary>
        /// Lists 22 entries, one for each field above, in an order that differs from the field
        /// order: TestRecord follows the cartridge lot entry, PatientADT comes before Location, and
        /// ClientError comes before Restore. Anything that displays this array follows this order.
        /// Moving this declaration above the string fields would leave every Label null, because
        /// those fields would not yet be set when the array is built.
        /// </summary>
        public static DataElement[] FunctionTypes = new DataElement[] {
            new DataElement(){ Key = AuditTrailFunctionType.PatientTest.ToString(), Label = FuncTypePatientTest},
            new DataElement(){ Key = AuditTrailFunctionType.QC.ToString(), Label = FuncTypeQC},
            new DataElement(){ Key = AuditTrailFunctionType.Operator.ToString(), Label = FuncTypeOperator},
            new DataElement(){ Key = AuditTrailFunctionType.Device.ToString(), Label = FuncTypeDevice},
            new DataElement(){ Key = AuditTrailFunctionType.SystemConfig.ToString(), Label = FuncTypeSystemConfig},
            new DataElement(){ Key = AuditTrailFunctionType.Label.ToString(), Label = FuncTypeLabel},
            new DataElement(){ Key = AuditTrailFunctionType.Inventory_CartridgeLot.ToString(), Label = FuncTypeInventory_ControlLot},
            new DataElement(){ Key = AuditTrailFunctionType.TestRecord.ToString(), Label = FuncTypeTestRecord},
            new DataElement(){ Key = AuditTrailFunctionType.PatientADT.ToString(), Label = FuncTypePatientADT},
            new DataElement(){ Key = AuditTrailFunctionType.Location.ToString(), Label = FuncTypeLocation},
            new DataElement(){ Key = AuditTrailFunctionType.iStatDE.ToString(), Label = FuncTypeiStatDE},
            new DataElement(){ Key = AuditTrailFunctionType.Reports.ToString(), Label = FuncTypeReports},
            new DataElement(){ Key = AuditTrailFunctionType.DataTrimming.ToString(), Label = FuncTypeDataTrimming},
            new DataElement(){ Key = AuditTrailFunctionType.Operator_Certification.ToString(), Label = FuncTypeOperator_Certification},
            new DataElement(){ Key = AuditTrailFunctionType.User.ToString(), Label = FuncTypeUser},
            new DataElement(){ Key = AuditTrailFunctionType.Connectivity.ToString(), Label = FuncTypeConnectivity},
            new DataElement(){ Key = AuditTrailFunctionType.Backup.ToString(), Label = FuncTypeBackup},
            new DataElement(){ Key = AuditTrailFunctionType.ClientError.ToString(), Label = FuncTypeClientError},
            new DataElement(){ Key = AuditTrailFunctionType.Restore.ToString(), Label = FuncTypeRestore},
            new DataElement(){ Key = AuditTrailFunctionType.CompetencyCriteria.ToString(), Label = FuncTypeCompetencyCriteria},
            new DataElement(){ Key = AuditTrailFunctionType.CompetencyProfile.ToString(), Label = FuncTypeCompetencyProfile},
            new DataElement(){ Key = AuditTrailFunctionType.CompetencyTracker.ToString(), Label = FuncTypeCompetencyTracker}
        };
    }
}
