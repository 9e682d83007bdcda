using System;
using System.ServiceModel;
using System.Collections.Generic;

using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    // NOTES: 
    // Functional types identify the SP to get the Master Data. There is NO Default Functional Types
    // Adding new Functional Types:
    //      1. Select SELECT * FROM ns_FunctionalType -> COPY the result to this class as needed
    //      2. Replace all "	" with "|"
    //      3. Select * from ns_FilterDefinition copy to this class as above shown
    // Add all FunctionalTypes Here
    public class FunctionTypeDef
    {
        #region constants used for polymophical functional calls
        // =====================================================
        // MODULE NAMES referenced in the Template Service 
        // =====================================================

        // =====================================================
        // New Presentation Format for Easy Code Reference
        public const string FuncTypePatientTest = "PatientTests";
        /// <summary>
        /// Each value is a key into _FunctType2FilterDef and must match the functional type names
        /// stored in the database.
        /// </summary>
        public const string FuncTypeQC = "QC";
        public const string FuncTypeDataLog = "DataLog";
        /// <summary>
        /// The constant is FailedTest but its value is "QualityCheck"; its filter is
        /// QualityCheckRecordFilterDef.
        /// </summary>
        public const string FuncTypeFailedTest = "QualityCheck";
        public const string FuncTypeDevice = "Device";
        public const string FuncTypeOperator = "Operator";

        /// <summary>
        /// OCM has no entry in FunctionTypes and no label field, yet it does have a filter
        /// definition in the dictionary below.
        /// </summary>
        public const string FuncTypeOCM = "OCM";
        public const string FuncTypePatient = "Patient";

        public const string FuncTypeInventory = "Inventory";

        // =====================================================
        // AND/OR
        public const string FuncTypeUndefined = "Undefined";  //should change to Record SP
        /// <summary>
        /// The AND/OR group below mixes types found in FunctionTypes with ones found only in the
        /// filter dictionary.
        /// </summary>
        public const string FuncTypeCertification = "Certification";
        public const string FuncTypeSummaryReport = "SummaryReport";
        public const string FuncTypeISAlert = "AutoNotifyIS";
        /// <summary>
        /// MeterConfig has a filter definition but no entry in FunctionTypes and no label field.
        /// </summary>
        public const string FuncTypeMeterConfig = "MeterConfig";
        public const string FuncTypeLeveyJennings = "LeveyJennings";
        public const string FuncTypeLinearity = "Linearity";

        // The Default Label for each of above is in the Below

         

        public static string FuncTypePatientTestLabel = GlobalMgr.Localize("Tests");
        public static string FuncTypeQCLabel = GlobalMgr.Localize("QC");
        public static string FuncTypeDataLogLabel = GlobalMgr.Localize("DataLog");
        public static string FuncTypeFailedTestLabel = GlobalMgr.Localize("FailedTest");
        public static string FuncTypeDeviceLabel = GlobalMgr.Localize("Device");
        public static string FuncTypeOperatorLabel = GlobalMgr.Localize("Operator");
        public static string FuncTypePatientLabel = GlobalMgr.Localize("Patient");
        public static string FuncTypeInventoryLabel = GlobalMgr.Localize("Inventory");
        /// <summary>
        /// Undefined appears in FunctionTypes but has no filter definition, so
        /// LookupFilterDefByFunction returns null for it.
        /// </summary>
        public static string FuncTypeUndefinedLabel = GlobalMgr.Localize("Undefined");

        /// <summary>
        /// The label belongs to FuncTypeAuditTrail, which is declared further down as a static
        /// string instead of a const.
        /// </summary>
        public static string FuncTypeAuditTrailLabel = GlobalMgr.Localize("AuditTrail");
        public static string FuncTypeCertificationLabel = GlobalMgr.Localize("Certification");
        public static string FuncTypeSummaryReportLabel = GlobalMgr.Localize("SummaryReport");
        /// <summary>
        /// ISAlert appears in FunctionTypes but not in the filter dictionary, so a lookup for
        /// "AutoNotifyIS" returns null.
        /// </summary>
        public static string FuncTypeISAlertLabel = GlobalMgr.Localize("AutoNotifyIS");
        public static string FuncTypeLeveyJenningsLabel = GlobalMgr.Localize("LeveyJennings");
        public static string FuncTypeLinearityLabel = GlobalMgr.Localize("Linearity");

         
         

        //==========================================
        // The Following are Special Functional Types that call different SP instead of the [ns_FilterDataRecord]
        public static string FuncTypeAuditTrail = DetailFunctionType.AuditEvent.ToString();
        //==========================================
        // Constants for GetRecordDetail(string recordid, string recordType) METHOD calls, not for the possible values for recordType

        public static string RecordDetail_TestItem = DetailFunctionType.TestItem.ToString(); // "TestItem";
        public static string RecordDetail_Annotation = DetailFunctionType.Annotation.ToString(); // "Annotation";
        public static string RecordDetail_CriticalNote = DetailFunctionType.CriticalNote.ToString(); // "CriticalNote";
        public static string RecordDetail_InternalSIM = DetailFunctionType.InternalSIM.ToString(); // "InternalSIM";
        public static string RecordDetail_ExtraItem = DetailFunctionType.ExtraItem.ToString(); // "ExtraItem";
        // added new on 5/24/2012
        public static string RecordDetail_RecordFlag = DetailFunctionType.RecordFlag.ToString(); // "RecordFlag";
        /// <summary>
        /// These two have no trailing comment; their text is whatever the DetailFunctionType enum
        /// member names are.
        /// </summary>
        public static string RecordDetail_RecordTransfer = DetailFunctionType.RecordTransfer.ToString();
        public static string RecordDetail_RepetSet = DetailFunctionType.RepetSet.ToString();

        // New addition to track HistoryRecord
        public const string RecordDetail_HistoryRecord = "HistoryRecord";
        // for QC etc besides the above functional Types

       
        public static DataElement[] FunctionTypes = new DataElement[]
            {
                new DataElement{ Key = FuncTypePatientTest, Label= FuncTypePatientTestLabel}, 
                new DataElement{ Key = FuncTypeQC, Label = FuncTypeQCLabel}, 
                new DataElement{ Key = FuncTypeDataLog, Label = FuncTypeDataLogLabel},  
                new DataElement{ Key  = FuncTypeFailedTest,Label = FuncTypeFailedTestLabel},
                new DataElement{ Key = FuncTypeDevice,Label = FuncTypeDeviceLabel}, 
                new DataElement{ Key = FuncTypeOperator, Label = FuncTypeOperatorLabel}, 
                new DataElement{ Key = FuncTypePatient, Label = FuncTypePatientLabel},
                new DataElement{ Key = FuncTypeInventory, Label = FuncTypeInventoryLabel},
                new DataElement{ Key = FuncTypeUndefined, Label = FuncTypeUndefinedLabel},
                new DataElement{ Key = FuncTypeAuditTrail, Label = FuncTypeAuditTrailLabel},
                new DataElement{ Key = FuncTypeCertification, Label = FuncTypeCertificationLabel},
                new DataElement{ Key = FuncTypeSummaryReport, Label = FuncTypeSummaryReportLabel},
                new DataElement{ Key = FuncTypeISAlert, Label = FuncTypeISAlertLabel},
                new DataElement{ Key = FuncTypeLeveyJennings, Label = FuncTypeLeveyJenningsLabel},
                new DataElement{ Key = FuncTypeLinearity, Label = FuncTypeLinearityLabel}
            };
        #endregion

        #region internal dictionary of FuncType/FilterDef pairs
        // add new pair here as new studies function module (like the currently being added VIEW ANALYTICS) requires
        private static System.Collections.Generic.IDictionary<String, CommonFilterDef> _FunctType2FilterDef
            = new System.Collections.Generic.Dictionary<string, CommonFilterDef>
            {
                { FuncTypePatientTest,   new PatientTestRecordFilterDef()}, // see also DataFilterTestRecordModule.GetRecordData for usage of this one
                { FuncTypeQC,   new QCRecordFilterDef()}, 
                { FuncTypeDataLog,   new DataLogRecordFilterDef()}, 
                { FuncTypeFailedTest,   new QualityCheckRecordFilterDef()}, 
                { FuncTypeDevice,   new DeviceFilterDef()}, 
                { FuncTypeOperator,   new OperatorFilterDef()}, 
                { FuncTypeCertification,   new CertificationFilterDef()}, 
                { FuncTypePatient,   new PatientFilterDef()},
                { FuncTypeAuditTrail,   new AuditTrailFilterDef()},
                { FuncTypeSummaryReport, new SummaryReportFilterDef()},
                { FuncTypeInventory, new CartridgeFilterDef() },
                { FuncTypeOCM, new OCMFilterDef() },
                { FuncTypeMeterConfig, new MeterConfigProfileFilterDef() },
                { FuncTypeLeveyJennings, new LeveyJenningsFilterDef() },
                 { FuncTypeLinearity, new LinearityFilterDef() }
            };
        #endregion
        #region public methods
        /// <summary>
        /// Returns the one shared instance per type, so any state set on the result is seen by
        /// every caller. The key match is case-sensitive.
        /// </summary>
        public static CommonFilterDef LookupFilterDefByFunction(string functionName)
        {
            // A null functionName throws ArgumentNullException from the dictionary, not a null
            // return.
            if (_FunctType2FilterDef.Keys.Contains(functionName))
            {
                // Two lookups; TryGetValue would need only one, with the same result.
                return _FunctType2FilterDef[functionName];
            }

            // Unknown names, including listed ones such as Undefined and AutoNotifyIS, return
            // null, and callers must check for it.
            return null;
        }
        #endregion
    } // end class def
}
